// Stands in for the game's keybind panel.
public class KepRemapPanel : UnityEngine.MonoBehaviour
{
    private void OnEnable()
    {
        // InputUtils adds its remap container to the panel as it opens.
        LethalCompanyInputUtils.LcInputActionApi.PanelOpened();
    }
}
