// Stand-in for Unity's UnityEngine.UI: a Text prints "<object name>: <text>" when its text changes.
using System;

namespace UnityEngine.UI;

public class Text : Component
{
    private string shown = string.Empty;

    public string text
    {
        get => shown;
        set
        {
            if (value != shown)
            {
                Console.WriteLine($"{gameObject.name}: {value}");
            }
            shown = value;
        }
    }
}
