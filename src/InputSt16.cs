/*
 * Declares a callback type that takes a list of integers and returns nothing.
 */
using System.Collections.Generic;
using UnityEngine;

public delegate void St16Check(List<int> pushedkey);
