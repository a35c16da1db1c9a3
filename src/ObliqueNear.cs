using UnityEngine;

public class ObliqueNear : MonoBehaviour {

	public Transform plane;
	

	public Matrix4x4 CalculateObliqueMatrix(Matrix4x4 projection, Vector4 clipPlane)
    {
        // q is the clip-space corner opposite the plane, taken back to camera space; scaling by 2
        // over its dot product puts that corner on the far plane.
        Vector4 q = projection.inverse * new Vector4(
            Mathf.Sign(clipPlane.x),
            Mathf.Sign(clipPlane.y),
            1.0F,
            1.0F
        );
        Vector4 c = clipPlane * (2.0F / (Vector4.Dot(clipPlane, q)));
        // third row = clip plane - fourth row
        projection[2] = c.x - projection[3];
        projection[6] = c.y - projection[7];
        projection[10] = c.z - projection[11];
        projection[14] = c.w - projection[15];
       
        return projection;
    }

	public void OnPreCull(){
		// Starts each frame from the camera's own projection, not last frame's oblique one.
		camera.ResetProjectionMatrix();
		Matrix4x4 projection = camera.projectionMatrix;
        Matrix4x4 m = camera.worldToCameraMatrix;
        Vector3 vpos = m.MultiplyPoint( plane.position );
        // The clip plane faces world down; w places it through plane.position.
        Vector3 normal = m.MultiplyVector(-Vector3.up); // would be (0,0,1) if the plane's up vector were (0,1,0) instead
        normal.Normalize();
        Vector4 vplane = normal;
        vplane.w = -Vector3.Dot(normal, vpos);
        camera.projectionMatrix = CalculateObliqueMatrix(projection, vplane);
	}
}
