/*
 * Applies a serialized sorting layer name and order to every Renderer on this GameObject, on Awake
 * and on Inspector edits through OnValidate.
 */
using UnityEngine;

/// <summary>
/// A marker attribute for the layer name field; it declares no members.
/// </summary>
internal class SortingLayerAttribute : PropertyAttribute
{
}

[ExecuteInEditMode]
[RequireComponent(typeof(Renderer))]
public class SortingLayer : MonoBehaviour
{
	[SerializeField] private int orderInLayer;
	
	private Renderer _renderer;
	[SerializeField]
	[SortingLayerAttribute]
	private string layerName = "Default";

	private void Awake()
	{
		LayerName = layerName;
		OrderInLayer = orderInLayer;
	}

	private void OnValidate()
	{
		LayerName = layerName;
		OrderInLayer = orderInLayer;
	}
	
	public string LayerName
	{
		get { return layerName; }
		set
		{
			layerName = value;
			// Covers every Renderer component here, not just the one RequireComponent guarantees.
			var renderers = GetComponents<Renderer>();
			foreach (var r in renderers)
			{
				r.sortingLayerName = layerName;
			}
		}
	}

	public int OrderInLayer
	{
		get { return orderInLayer; }
		set
		{
			orderInLayer = value;
			var renderers = GetComponents<Renderer>();
			foreach (var r in renderers)
			{
				r.sortingOrder = orderInLayer;
			}
		}
	}
}
