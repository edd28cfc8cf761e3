/*
 * Carries admin account values between layers as a plain property bag: each public property reads
 * and writes only its own private field, with no validation, so unset strings stay null and Comp
 * and id stay 0.
 */
namespace Model
{
    public class Admin
    {
        private string _adminname;
        private string _adminpwd;
        private string _adder;
        private string _newpwd;
        private string _compname;
        private int _comp;
        private string _dopwd;
        private int _id;
        public string AdminName
        {
            get { return _adminname; }
            set { _adminname = value; }
        }
        public string AdminPwd
        {
            get { return _adminpwd; }
            set { _adminpwd = value; }
        }
        public int Comp
        {
            get { return _comp; }
            set { _comp = value; }
        }
        public string Adder
        {
            get { return _adder; }
            set { _adder = value; }
        }
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string CompName
        {
            get { return _compname; }
            set { _compname = value; }
        }
        /// <summary>
        /// NewPwd and DoPwd are separate fields from AdminPwd, so setting any one of them leaves
        /// the others unchanged.
        /// </summary>
        public string NewPwd
        {
            get { return _newpwd; }
            set { _newpwd = value; }
        }
        public string DoPwd
        {
            get { return _dopwd; }
            set { _dopwd = value; }
        }
    }
}
