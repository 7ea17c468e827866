/*
 * Every frame, in both edit and play mode, moves target onto the line from source1 toward source2,
 * placing it progress units away from source1.
 */
using UnityEngine;

[ExecuteAlways]
public class SlingshotController : MonoBehaviour
{
    [SerializeField] Transform source1;
    [SerializeField] Transform source2;
    [SerializeField] Transform target;
    [SerializeField] float progress;

    public float Progress { get => progress; set { progress = value; } }

    void Update()
    {
        if (source1 == null || source2 == null || target == null)
        {
            return;
        }

        var start = source1.position;
        var segment = source2.position - start;

        // Progress is a distance, not a fraction: with the sources 4 apart and progress 2, target
        // lands at the midpoint, and 5 overshoots source2; coincident sources leave target on
        // source1.
        target.position = start + segment.normalized * progress;
    }
}
