/// <summary>
/// A Dialog with no members of its own: it is only shown and hidden.
/// </summary>
public class ControllerCommonDialog : Dialog {
}
