namespace Zalrator.BLL.DCalc.Model
{
    /// <summary>
    /// Values of DocumentStatusID.
    /// </summary>
    public enum DocumentStatusEnum
    {
        New = 1,
        Sent,
        Sold,
        NotSold,
        Trash
    }

    /// <summary>
    /// Values of CompanyMember.AspUserPrivilegeID.
    /// </summary>
    public enum eAspUserPrivilege
    {
        Main = 1,
        StandardUser
    }
}
