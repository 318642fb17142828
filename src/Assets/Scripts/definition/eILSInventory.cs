/// <summary>
/// Item identifiers with explicit, gapped numbers; Exp1 to Exp5 run 201 through 205.
/// </summary>
public enum eILSInventory
{
    None = 0,

    //socket
    Socket = 101,

    AutoMatch = 102,

    //equipUgrade
    EquipUgrade = 103,

    Exp1 = 201,
    Exp2 = 202,
    Exp3 = 203,
    Exp4 = 204,
    Exp5 = 205,
}
