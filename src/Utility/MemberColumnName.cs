/*
 * Lists the fields of a member record for the shared column-name handling, with HolderID as the ID
 * column and MemberName as the name column.
 */
namespace com.dalterix.V2.Utility
{
    /// <summary>
    /// Field names of the member record that SelectMemberInfo returns.
    /// </summary>
    public class MemberColumnName : ColumnNameBase
    {
        /// <summary>
        /// Each of the eight public fields names one listed column, in the same order, so readers
        /// can index a member record with these fields instead of literals.
        /// </summary>
        public string HolderID = "HolderID";
        public string MemberName = "MemberName";
        public string IsCardMember = "IsCardMember";
        public string IsVIPMember = "IsVIPMember";
        public string Cell = "Cell";
        public string Sex = "Sex";
        public string EMail = "EMail";
        public string BirthDay = "BirthDay";

        public MemberColumnName()
            : base("HolderID", "MemberName", new string[] { "HolderID", "MemberName", "IsCardMember", "IsVIPMember",
                                                            "Cell", "Sex", "EMail", "BirthDay" })
        {
        }

        public override string ToString()
        {
            return "MemberInfo";
        }
    }
}
