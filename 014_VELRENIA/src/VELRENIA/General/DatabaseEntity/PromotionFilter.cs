/*
 * Filter on promotion ids, departments and groups. The constructor is private, so FromQueryString
 * is the only way to build one, and its arrays cannot be reassigned from outside.
 */
using System;
using VELRENIA.General.DatabaseEntity;

namespace VELRENIA.General.DatabaseEntity
{
    public sealed class PromotionFilter
    {
        private PromotionFilter(string[] ids, string[] departments, string[] groups)
        {
            Ids = ids;
            Departments = departments;
            Groups = groups;
        }

        public string[] Ids { get; private set; }
        public string[] Departments { get; private set; }
        public string[] Groups { get; private set; }

        /// <summary>
        /// Reads the "id", "department" and "group" keys, and a missing key counts as empty. Each
        /// value is split on commas with empty parts dropped, so id=3,,7, gives ["3","7"] and
        /// repeated keys (id=3&amp;id=7) arrive joined as "3,7". Parts are not trimmed, so "3, 7"
        /// gives "3" and " 7".
        /// </summary>
        public static PromotionFilter FromQueryString(System.Collections.Specialized.NameValueCollection queryString)
        {
            var idstring = queryString["id"] ?? "";
            var departmentstring = queryString["department"] ?? "";
            var groupstring = queryString["group"] ?? "";

            var ids = idstring.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var departments = departmentstring.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            var groups = groupstring.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);

            return new PromotionFilter(ids, departments, groups );
        }
    }

}
