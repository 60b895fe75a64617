/*
 * Defines the simple hip roof with sides A and B as four roof faces. CheckParameters adds its
 * rules to the base result. PrepareOutlines calls the base first and then lays out one outline per
 * side, stepping the third BuildOutline argument through 0, 90, 180 and 270. ParamMeasure places
 * the A and B dimension lines and hands other names to the base.
 */
using System;
using System.Collections.Generic;
using FENRANIA.Localization;

namespace FENRANIA.WCFDomain.Core.RoofRepository
{ 
    /// <summary>
    /// Prosty dach kopertowy
    /// </summary>
    public class RoofDesignEnvelope : RoofDesign
    {
        public RoofDesignEnvelope()
            : base()
        {
            Id = 1;
        }
        /// <summary>
        /// Konstruktor używany do odtworzenia dachu z bazy danych.
        /// </summary>
        /// <param name="roofCode"></param>
        /// <param name="initialParamValues"></param>
        /// <param name="initialGroups"></param>
        public RoofDesignEnvelope(string roofCode, Dictionary<string, double> initialParamValues, Dictionary<string, bool> initialGroups)
            : base(roofCode, initialParamValues, initialGroups)
        {
        }

       protected override void CreateParameterCollection()
        {
            base.CreateParameterCollection();            
        }
        /// <summary>
        /// Sprawdza poprawność parametrów wejściowych
        /// </summary>
        /// <returns></returns>
        public override ParameterCheckResult CheckParameters()
        { 
            // Each failed rule sets Result to false and appends one message line, so all failures
            // are reported together; the L rule is skipped when ALFA was entered.
            ParameterCheckResult checkResult = base.CheckParameters();

            if (!ALFA_entered && L < 0.5 * B)
            {
                checkResult.Result = false;
                checkResult.ErrorMesage += @"Długość połaci L nie może być mniejsza od połowy boku B!" + Environment.NewLine;                                
            }
            if (A < B)
            {
                checkResult.Result = false;
                checkResult.ErrorMesage += @"Bok B nie może być większy od A!" + Environment.NewLine;                                
            }
            return checkResult;
        }

        public override void PrepareOutlines()
        {
            base.PrepareOutlines();                        

            // alfa2 reduces to B/2, so the A faces are trapezoids whose top edge is shortened by
            // B/2 at each end. For example, A=10, B=6, L=4 gives the trapezoid
            // (0,0),(10,0),(7,4),(3,4) and the triangle (0,0),(6,0),(3,4). When A equals B, all
            // four faces are the same triangle.
            if (A != B)
            {
                var points = new double[] { 0, 0, B, 0, B / 2, L };
                var hyp = Math.Sqrt((0.5*B)*(0.5*B) + L*L);
                double alfa2 = Math.Sqrt(hyp*hyp - L*L);
                var points2 = new double[] { 0, 0, A, 0, A - alfa2, L, alfa2, L };                                
                BuildOutline(ALFA, points2, 0, 0, 0);
                BuildOutline(ALFA, points, 90, 0, -B);
                BuildOutline(ALFA, points2, 180, A, -B);
                BuildOutline(ALFA, points, 270, A, 0);

            }
            else
            {
                var points = new double[] { 0, 0, B, 0, B / 2, L };           
                BuildOutline(ALFA, points, 0, 0, 0);
                BuildOutline(ALFA, points, 90, 0, -A);
                BuildOutline(ALFA, points, 180, A, -A);
                BuildOutline(ALFA, points, 270, A, 0);
            }                     
        }

        public override ParamMeasure ParamMeasure(string paramName)
        {
            switch (paramName)
            {
                case "A":
                    {
                        // The A line runs along the base 10% of B below it, and the B line runs up
                        // the side at 1.1·A, e.g. A = 10 puts it at x = 11.
                        return new ParamMeasure() { X1 = 0, X2 = A, Y1 = -B * 0.1, Y2 = -B * 0.1 };
                    }
                case "B":
                    {
                        return new ParamMeasure() { X1 = A + A * 0.1, X2 = A + A * 0.1, Y1 = 0, Y2 = B };
                    }
                default:
                    {
                        return base.ParamMeasure(paramName);
                    }
            }
        }
    }
}
