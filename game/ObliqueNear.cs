/*
 * Before each cull, the camera's near clip plane is replaced with a plane through plane.position
 * whose normal points world-down. OnPreCull builds that plane in camera space.
 * CalculateObliqueMatrix rewrites the third row of the projection matrix so that the near plane
 * coincides with it.
 */
using System;
using UnityEngine;

[Serializable]
public class ObliqueNear : MonoBehaviour
{
    public Transform plane;

    public virtual Matrix4x4 CalculateObliqueMatrix(Matrix4x4 projection, Vector4 clipPlane)
    {
        Vector4 q = projection.inverse * 
            new Vector4(
                Mathf.Sign(clipPlane.x), 
                Mathf.Sign(clipPlane.y), 
                1.0f, 
                1.0f
            );
        // The plane is scaled so that its dot product with q comes out to 2, which fits the far
        // plane to the frustum.
        Vector4 c = clipPlane * (2.0f / (Vector4.Dot(clipPlane, q)));
        projection[2] = c.x - projection[3];
        projection[6] = c.y - projection[7];
        projection[10] = c.z - projection[11];
        projection[14] = c.w - projection[15];
        return projection;
    }

    public virtual void OnPreCull()
    {
        Matrix4x4 projectionMatrix = camera.projectionMatrix;
        Matrix4x4 worldToCameraMatrix = camera.worldToCameraMatrix;
        Vector3 pos = worldToCameraMatrix.MultiplyPoint(plane.position);
        Vector3 normal = worldToCameraMatrix.MultiplyVector(-Vector3.up);
        normal.Normalize();
        Vector4 clipPlane = normal;
        // w is chosen so the plane passes through the transformed point, since dot(normal, pos) +
        // w = 0.
        clipPlane.w = -Vector3.Dot(normal, pos);
        camera.projectionMatrix = CalculateObliqueMatrix(projectionMatrix, clipPlane);
    }
}
