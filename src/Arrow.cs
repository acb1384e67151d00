using UnityEngine;

/// <summary>
/// The level's arrow, held by SetArrowTarget.
/// </summary>
public class Arrow : MonoBehaviour
{
}
