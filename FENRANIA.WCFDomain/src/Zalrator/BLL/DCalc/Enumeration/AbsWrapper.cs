/*
 * Declares an empty base class and two subclasses, each carrying a string and one number (an int
 * in TestWrapper1, a decimal in TestWrapper2) through plain get/set properties over private
 * fields, with no checks.
 */
namespace Zalrator.BLL.DCalc.Enumeration
{
    public class AbsWrapper
    {
    }

    public class TestWrapper1 : AbsWrapper
    {
        private string wrapper1;
        public string Wrapper1
        {
            get { return wrapper1; }
            set { wrapper1 = value; }
        }
        private int calkowita;
        public int Calkowita
        {
            get { return calkowita; }
            set { calkowita = value; }
        }
    }

    public class TestWrapper2 : AbsWrapper
    {
        private string wrapper2;
        public string Wrapper2
        {
            get { return wrapper2; }
            set { wrapper2 = value; }
        }

        private decimal zmiennoprzec;
        public decimal Zmiennoprzec
        {
            get { return zmiennoprzec; }
            set { zmiennoprzec = value; }
        }
    }

}
