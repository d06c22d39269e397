/// <summary>
/// Adds nothing to Dialog; it is shown and hidden through its object's active state.
/// </summary>
public class DialogMoney : Dialog {
}
