/*
 * Carries one document record as a plain property bag: each public property reads and writes only
 * its own private field, with no validation or conversion. Times, dates and Size are all strings,
 * so any parsing or formatting must happen in the code that fills or reads them. Unset strings
 * stay null and id stays 0.
 */
using System;
namespace Model
{
  public  class Document
    {
        private string _docname;
        private string _docwriter;
        private string _docsumit;
        private string _docuptime;
        private string _docinvtime;
        private string _docstore;
        private string _abstract;
        private string _downurl;
        private string _size;
        private string _memo;
        private string _adder;
        private string _type;
        private string _start;
        private string _exist;
        private string _invester;
        private string _concl;
        private string _date;
        private int _id;
        private string _address;

        /// <summary>
        /// The three snake_case properties below have their own fields, distinct from the
        /// PascalCase ones. For example, setting upload_time does not change DocUpTime, so callers
        /// must set whichever one their reader expects.
        /// </summary>
        private string _anomaly_writer;
        /// <summary>
        /// 经办人
        /// </summary>
        public string anomaly_writer { get { return _anomaly_writer; } set { _anomaly_writer = value; } }

        /// <summary>
        /// dept_sumit and DocSumit are independent, so a value written to one is not visible
        /// through the other.
        /// </summary>
        private string _dept_sumit;
        /// <summary>
        /// 提交部门
        /// </summary>
        public string dept_sumit { get { return _dept_sumit; } set { _dept_sumit = value; } }

        private string _upload_time;
        /// <summary>
        /// 上传日期
        /// </summary>
        public string upload_time { get { return _upload_time; } set { _upload_time = value; } }


        public string DocName
        {
            get { return _docname; }
            set { _docname = value; }
        }
        public string DocWriter
        {
            get { return _docwriter; }
            set { _docwriter = value; }
        }
        public string DocSumit
        {
            get { return _docsumit; }
            set { _docsumit = value; }
        }
        public string DocUpTime
        {
            get { return _docuptime; }
            set { _docuptime = value; }
        }
        public string DocInvTime
        {
            get { return _docinvtime; }
            set { _docinvtime = value; }
        }
        public string DocStore
        {
            get { return _docstore; }
            set { _docstore = value; }
        }
        public string Abstract
        {
            get { return _abstract; }
            set { _abstract = value; }
        }
        /// <summary>
        /// id is an int, so a new Document reports 0 until a value is assigned.
        /// </summary>
        public int id
        {
            get { return _id; }
            set { _id = value; }
        }
        public string DownUrl
        {
            get { return _downurl; }
            set { _downurl = value; }
        }
        /// <summary>
        /// Size is kept as text, so comparing two sizes compares strings, and "9" sorts after "10".
        /// </summary>
        public string Size
        {
            get { return _size; }
            set { _size = value; }
        }
        public string Memo
        {
            get { return _memo; }
            set { _memo = value; }
        }
        public string Adder
        {
            get { return _adder; }
            set { _adder = value; }
        }
        public string Type
        {
            get { return _type; }
            set { _type = value; }
        }
        public string Exist
        {
            get { return _exist; }
            set { _exist = value; }
        }
        public string Invester
        {
            get { return _invester; }
            set { _invester = value; }
        }
        public string Concl
        {
            get { return _concl; }
            set { _concl = value; }
        }
        public string Start
        {
            get { return _start; }
            set { _start = value; }
        }
        /// <summary>
        /// Date is a separate string from DocUpTime, DocInvTime and upload_time, and none of these
        /// setters touches another.
        /// </summary>
        public string Date
        {
            get { return _date; }
            set { _date = value; }
        }
        /// <summary>
        /// address uses lowercase like id, so reflection or binding by property name must match
        /// that exact casing.
        /// </summary>
        public string address
        {
            get { return _address; }
            set { _address = value; }
        }
    }
}
