// Stand-in for the ASP.NET paging control Wuqi.Webdiyer.AspNetPager, which no registry serves.
// It holds only what DAL.DataBase reads of it: the page size and the current page.
namespace Wuqi.Webdiyer
{
    public class AspNetPager
    {
        private int _pagesize = 10;
        private int _currentpageindex = 1;
        public int PageSize
        {
            get { return _pagesize; }
            set { _pagesize = value; }
        }
        /// <summary>
        /// 1-based
        /// </summary>
        public int CurrentPageIndex
        {
            get { return _currentpageindex; }
            set { _currentpageindex = value; }
        }
    }
}
