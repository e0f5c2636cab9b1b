/*
 * Sets render queues on the renderer's shared materials at Start: queue goes to the first
 * material, then queues[i] to material i, so queues[0], if present, overrides queue.
 */
using UnityEngine;

[AddComponentMenu("Effects/SetRenderQueue")] // make it easier to find
[RequireComponent(typeof(Renderer))]
public class SetRenderQueue : MonoBehaviour
{
    public int[] queues;
        
    public int queue = 1;

    protected void Start()
    {
        if (!renderer || !renderer.sharedMaterial || queues == null)
            return;

        renderer.sharedMaterial.renderQueue = queue;

        for (int i = 0; i < queues.Length && i < renderer.sharedMaterials.Length; i++)
            renderer.sharedMaterials[i].renderQueue = queues[i];
    }
}
