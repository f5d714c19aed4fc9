// A plain stand-in for Unity's UI text.
namespace UnityEngine.UI;

public class Text : Behaviour
{
    public string text = "";
}
