/*
 * Carries search criteria: text, a type, a time choice, sort and item keys, a page size, a year
 * pair and a sql string. Each property is a plain getter and setter over its private field with no
 * validation, so strings stay null and PageSize stays zero until assigned.
 */
namespace Model
{
    public class Search
    {
        /// <summary>
        /// Sets nothing, so every field keeps its default.
        /// </summary>
        public Search()
        {

        }
        //搜索内容
        private string _name;
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        //搜索类型
        private string _sqlselect;
        public string SqlSelect
        {
            get { return _sqlselect; }
            set { _sqlselect = value; }
        }
        //时间类型
        private string _time;
        public string Time
        {
            get { return _time; }
            set { _time = value; }
        }

        private string _sortid;
        public string Sortid
        {
            get { return _sortid; }
            set { _sortid = value; }
        }

        private string _item;
        public string Item
        {
            get { return _item; }
            set { _item = value; }
        }

        private int _pagesize;
        /// <summary>
        /// Any int is accepted, including zero or negatives.
        /// </summary>
        public int PageSize
        {
            get { return _pagesize; }
            set { _pagesize = value; }
        }

        private string _syear;
        /// <summary>
        /// Stored as text; nothing checks that sYear and bYear parse as years.
        /// </summary>
        public string sYear
        {
            get { return _syear; }
            set { _syear = value; }
        }

        private string _byear;
        public string bYear
        {
            get { return _byear; }
            set { _byear = value; }
        }

        private string _sql;
        public string sql
        {
            get { return _sql; }
            set { _sql = value; }
        }
    }
}
