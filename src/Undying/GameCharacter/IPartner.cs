namespace Undying.GameCharacter
{
    /// <summary>
    /// Types the companion's interface (IPartnerCody.cs) names. Nothing in the scripts calls a member of them.
    /// </summary>
    public interface IPartner
    {
    }

    public interface ICharacterCommand
    {
    }

    public interface IAssistableCommand
    {
    }

    public enum CraftResult
    {
    }
}
