/*
 * Holds a location shape ID with two collections: a segment list that is created on first read and
 * a points list that stays null until something assigns it. Only SegmentList carries a DataMember
 * attribute.
 */
using System.Runtime.Serialization;
using System.Collections.ObjectModel;


namespace Zalrator.BLL.DCalc.Model
{
    public class LocationParamsWrapper
    {
        private int _locationShapeID;
        public int LocationShapeID
        {
            get { return this._locationShapeID; }
            set { this._locationShapeID = value; }
        }

        private ObservableCollection<DmdSegment> _segmentList;
        [DataMember]
        public ObservableCollection<DmdSegment> SegmentList
        {
            get
            {
                // Reading SegmentList never returns null, because an empty collection is created
                // on the first read, even after null has been assigned.
                if (_segmentList == null)
                    _segmentList = new ObservableCollection<DmdSegment>();

                return _segmentList;
            }
            set { _segmentList = value; }
        }

        private ObservableCollection<int> _pointsList;
        public ObservableCollection<int> PointsList
        {
            get { return _pointsList; }
            set { _pointsList = value; }
        }

   
    }
}
