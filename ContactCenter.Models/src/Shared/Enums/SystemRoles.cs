namespace ContactCenter.Models.Shared.Enums
{
    /// <summary>
    /// Role IDs as Talvavan gives them in an employee's TALVAVANRoleID.
    /// </summary>
    public enum SystemRoles
    {
        Agent = 1,
        CRMUser = 2
    }
}
