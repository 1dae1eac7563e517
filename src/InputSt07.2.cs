using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Checks pushed keys. It returns nothing, so the handler acts on the result.
/// </summary>
public delegate void InputSt07Check(List<int> pushedkey);
