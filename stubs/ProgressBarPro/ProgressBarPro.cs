// Stand-in for the Progress Bar Pro asset's bar component (global namespace). src/ only holds one
// in a field (EnhancePanel.processBarTest) and sets its Value (0..1), which it only holds.
using UnityEngine;

public class ProgressBarPro : MonoBehaviour
{
    public float Value { get; set; }
}
