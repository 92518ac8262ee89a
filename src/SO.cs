/*
 * An empty MonoBehaviour set to execution order -10, so it runs before default-order scripts.
 */
using UnityEngine;

[ DefaultExecutionOrder( -10 ) ]
public class SO : MonoBehaviour
{
}
