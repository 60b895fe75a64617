/*
 * Supplies the change notification shared by the model entities. Property setters pass their
 * backing field to SetProperty, which stores the value and raises PropertyChanged only when the
 * new value differs. Derived constructors may call the BeforeInitialize hook first.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace Zalrator.BLL.DCalc.Model
{
    [DataContract(IsReference = true)]
    public abstract class BaseEntityModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public virtual void BeforeInitialize() { }

        /// <summary>
        /// When static object.Equals finds the values equal, including both null, this returns
        /// false and leaves storage untouched. Otherwise it assigns, raises the event and returns
        /// true. Called from a setter, CallerMemberName fills propertyName with that property's
        /// name.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, [CallerMemberName] string propertyName = null)
        {
            if (Equals(storage, value))
            {
                return false;
            }

            storage = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// The property is named by a lambda, () => Property; its member name is passed on.
        /// </summary>
        protected bool SetProperty<T>(ref T storage, T value, System.Linq.Expressions.Expression<System.Func<T>> property)
        {
            // The lambda body must be a member access: () => Item.Name passes "Name", and any
            // other body shape throws InvalidCastException at this cast.
            return SetProperty(ref storage, value, ((System.Linq.Expressions.MemberExpression)property.Body).Member.Name);
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // Copying the delegate to a local first means a handler removed between the null check
            // and the call cannot cause a null reference.
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Not a DataMember on a DataContract type, and marked XmlIgnore, so neither serializer
        /// writes it; it lives only in memory.
        /// </summary>
        [XmlIgnore]        
        public object Tag { get; set; }
    }
}
