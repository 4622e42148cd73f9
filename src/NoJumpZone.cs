/*
 * Keeps a shared static list of zone instances, which each zone joins in Start and leaves in
 * OnDestroy, so IsInNoJumpZone can test a point against every registered zone. A zone counts only
 * while its object is active in the hierarchy.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class NoJumpZone : MonoBehaviour
{
    public float Radius = 1.0f;

    private static List<NoJumpZone> _NoJumpZones = new List<NoJumpZone>();

    public static bool IsInNoJumpZone(Vector3 position)
    {
        for (int i = 0; i < _NoJumpZones.Count; i++)
        {
            if (_NoJumpZones[i].IsVectorInZone(position))
                return true;
        }

        return false;

    }

    private GameObject m_CachedGameObject;
    private Transform m_CachedTransform;

    public void Start()
    {
        m_CachedGameObject = gameObject;
        m_CachedTransform = m_CachedGameObject.transform;
       _NoJumpZones.Add(this);
    }

    void OnDestroy()
    {
        _NoJumpZones.Remove(this);
    }

    private bool IsVectorInZone(Vector3 position)
    {
        // Comparing squared distances avoids a square root. For example, with Radius 2 a point 1.5
        // away gives 2.25 < 4, so it is inside; a point exactly 2 away is outside because the test
        // is strict.
        return m_CachedGameObject.activeInHierarchy && Vector3.SqrMagnitude(position - m_CachedTransform.position) < Radius * Radius;
    }

    void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(m_CachedTransform.position, Radius);
        Gizmos.DrawWireCube(m_CachedTransform.position, new Vector3(Radius * 2, Radius * 2, Radius * 2));
    }
}
