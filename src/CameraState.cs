/*
 * Keeps the last-awoken instance in Instance; OnMainCamera sets its local position to (0, 8, -10).
 */
using UnityEngine;
public class CameraState : MonoBehaviour
{
    public static CameraState Instance;
    void Awake()
    {
        Instance = this;
    }
    public void OnMainCamera()
    {
        transform.localPosition = new Vector3(0, 8, -10);
    }
}
