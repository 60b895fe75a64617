/*
 * Ranks for drawing order. Grid, Labels and Controls share 10, HotPoints and MovedPoints share 90,
 * and Points and PropertyGrid share 110. As a result, turning one of these into a string may give
 * any name with the same value.
 */
namespace DemandCalculator.Core {
    public enum ZOrder {
        Grid = 10,
        Axes = 20,
        Areas = 30,
        Polygons = 40,
        Labels = 10,
        Figures = 60,
        Corner = 70,
        Shapes = 80,
        Points = 110,
        HotPoints = 90,
        MovedPoints = 90,
        Controls = 10,
        StatusBar = 100,
        PropertyGrid = 110,
    }
}
