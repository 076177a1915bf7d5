/*
 * Holds three parts of a query as strings, each in a private field read and written unchanged
 * through its own property.
 */
namespace TelroRel
{
    class claRequete
    {
        /// <summary>
        /// Each field stays null until its property is set, and no setter checks or changes the
        /// string it is given.
        /// </summary>
        private string Select;
        public string select
        {
            get { return Select; }
            set { Select = value; }
        }
        private string From;
        public string FromClause
        {
            get { return From; }
            set { From = value;}
        }
        private string Where;
        public string where
        {
            get { return Where; }
            set { Where = value;}
        }

    }
}
