// Stand-in for the UI toolkit's UILabel: a widget holding a text. Nothing is drawn; with
// Overflow.ResizeHeight its height follows the number of text lines (one line = fontSize pixels).
using UnityEngine;

public class UILabel : UIWidget
{
    public enum Overflow
    {
        ShrinkContent,
        ResizeHeight,
    }

    [SerializeField]
    string _text = string.Empty;
    [SerializeField]
    Overflow _overflow = Overflow.ShrinkContent;
    [SerializeField]
    int _fontsize = 16;

    public string text
    {
        get { return _text; }
        set
        {
            _text = value ?? string.Empty;
            ResizeToText();
        }
    }

    public Overflow overflowMethod
    {
        get { return _overflow; }
        set
        {
            _overflow = value;
            ResizeToText();
        }
    }

    /// <summary>
    /// Lines are the text's '\n' breaks (no wrapping by width here); an empty text keeps one line.
    /// </summary>
    void ResizeToText()
    {
        if (_overflow != Overflow.ResizeHeight) return;
        int lines = _text.Length == 0 ? 1 : _text.Split('\n').Length;
        _height = lines * _fontsize;
    }
}
