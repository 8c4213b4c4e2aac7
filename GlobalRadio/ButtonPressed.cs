using Xamarin.Forms;

namespace GlobalRadio
{
    /// <summary>
    /// Run by the ButtonTrigger styles on each click: the button shrinks a little and springs back.
    /// </summary>
    public class ButtonPressed : TriggerAction<Button>
    {
        protected override async void Invoke(Button sender)
        {
            await sender.ScaleTo(0.9, 50);
            await sender.ScaleTo(1, 50);
        }
    }
}
