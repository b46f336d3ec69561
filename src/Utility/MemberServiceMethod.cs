namespace com.dalterix.V2.Utility
{
    /// <summary>
    /// The MemberService operations, one class each, for MemberService's constructor.
    /// </summary>
    public class MemberServiceMethod
    {
        public class SelectMemberInfo : ServiceMethod
        {
            public SelectMemberInfo() : base(WebServiceOP.svcMember.SelectMemberInfo, "userID", "password") { }
        }
    }
}
