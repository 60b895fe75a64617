namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// One queued event of EventStackManage: its type and the object it concerns.
    /// </summary>
    public class EventStackItem
    {
        public string EventStackType { get; set; }

        public object DataContext { get; set; }
    }
}
