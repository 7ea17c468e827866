namespace Undying.Inventory
{
    /// <summary>
    /// Inventory types the companion's interface (IPartnerCody.cs) names. Nothing in the scripts calls a member of them.
    /// </summary>
    public class ItemReference
    {
    }

    public class ItemMaterial
    {
    }
}
