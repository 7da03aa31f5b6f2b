// Stand-in for PathologicalGames' Separator inspector attribute: it only draws a titled line in the editor.
namespace PathologicalGames
{
    public class SeparatorAttribute : UnityEngine.PropertyAttribute
    {
        public SeparatorAttribute(string title) { }
    }
}
