/*
 * Collects every Renderer under this object, including inactive children, and sets the alpha of
 * each one's material colour together, so the whole hierarchy fades as one.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;


namespace GameExtention
{
    public class RenderersData : BaseObject
    {
        private List<Renderer> renderers = new List<Renderer>();

        public List<Renderer> Renderers { get { return renderers; }}

        void Awake()
        {
            // Gathers renderers at Awake only if the list is still empty.
            if (renderers.Count == 0)
            {
                EditorInit();
            }
        }

        public void EditorInit()
        {
            var targets = gameObject.GetComponentsInChildren<Renderer>(true).ToList();
            renderers.Clear();
            for (int i = 0; i < targets.Count; i++)
            {
                // Skips a renderer already in the list so each one is faded once.
                if (!renderers.Contains(targets[i]))
                {
                    renderers.Add(targets[i]);
                }
            }
        }

        public void SetMaterialAlpha(float alpha)
        {
            for (int i = 0; i < renderers.Count; i++)
            {
                // Reading material gives each renderer its own material instance, so shared
                // materials on other objects keep their alpha.
                var color = renderers[i].material.color;
                color.a = alpha;
                renderers[i].material.color = color;
            }
        }
    }
}
