/// <summary>
/// Credits panel whose Back returns to the previously recorded menu panels.
/// </summary>
public class P_Credits : GuiALRORIO<P_Credits>
{
    void Back()
    {
        GuiManager.I.GoBack();
    }
}
