/*
 * Holds two editable lengths for data binding and tracks whether each one was assigned through its
 * own property. Every setter raises PropertyChanged except SolutionNo's. Assigning Length1 or
 * Length2 directly marks that length as changed. SetLengths assigns both lengths and then clears
 * both flags, so lengths loaded this way read as unchanged.
 */
namespace DemandCalculator.Core
{
    using System.ComponentModel;

    public class LengthModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private byte _solutionNo;
        private double _length1;
        private double _length2;
        /// <summary>
        /// The Length1 setter sets this true on every assignment, even when the value is equal;
        /// only SetLengths or an explicit assignment clears it.
        /// </summary>
        private bool _isLength1Changed;
        private bool _isLength2Changed;
        private bool _isSecondLengthVisible;

        public double Length1
        {
            get => _length1;
            set
            {
                _length1 = value;
                IsLength1Changed = true;
                RaisePropertyChanged(nameof(Length1));
            }
        }

        public double Length2
        {
            get => _length2;
            set
            {
                _length2 = value;
                IsLength2Changed = true;
                RaisePropertyChanged(nameof(Length2));
            }
        }

        public bool IsLength1Changed
        {
            get => _isLength1Changed;
            set
            {
                _isLength1Changed = value;
                RaisePropertyChanged(nameof(IsLength1Changed));
            }
        }

        /// <summary>
        /// Both flags are cleared after both assignments, because each Length setter sets its own
        /// flag true. For example, SetLengths(2.5, 4) leaves Length1 = 2.5, Length2 = 4 and both
        /// flags false, and raises six PropertyChanged notifications along the way.
        /// </summary>
        public void SetLengths(double length1, double length2)
        {
            Length1 = length1;
            Length2 = length2;
            IsLength1Changed = false;
            IsLength2Changed = false;
        }

        public bool IsLength2Changed
        {
            get => _isLength2Changed;
            set
            {
                _isLength2Changed = value;
                RaisePropertyChanged(nameof(IsLength2Changed));
            }
        }

        public bool IsSecondLengthVisible
        {
            get => _isSecondLengthVisible;
            set
            {
                _isSecondLengthVisible = value;
                RaisePropertyChanged(nameof(IsSecondLengthVisible));
            }
        }

        /// <summary>
        /// Unlike the other properties, assigning SolutionNo raises no PropertyChanged.
        /// </summary>
        public byte SolutionNo { get => _solutionNo; set => _solutionNo = value; }

        /// <summary>
        /// Copies the handler to a local before the null check, and does nothing when there are no
        /// subscribers.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler changed = PropertyChanged;
            if (changed != null)
                changed(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
