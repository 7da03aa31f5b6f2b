/*
 * Marks a method with the name of a method to call and a button width for an inspector drawer to
 * read.
 */
using UnityEngine;

[System.AttributeUsage(System.AttributeTargets.Method,
    AllowMultiple = false,
    Inherited = true)]
public class InspectorButtonAttribute : PropertyAttribute
{
    public static float kDefaultButtonWidth = 150;
    public readonly string MethodName;
    /// <summary>
    /// The width is copied from the static default when each attribute is built, so changing the
    /// default later leaves existing attributes unchanged.
    /// </summary>
    private float _buttonWidth = kDefaultButtonWidth;
    public InspectorButtonAttribute(string MethodName)
    {
        this.MethodName = MethodName;
    }

    public float ButtonWidth
    {
        get { return _buttonWidth; }
        set { _buttonWidth = value; }
    }
}
