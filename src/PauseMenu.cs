/// <summary>
/// An empty panel type that gets all its behaviour from BaseUIPanelScript.
/// </summary>
public class PauseMenu : BaseUIPanelScript
{
}
