/*
 * On Awake, breaks the object's mesh into one new GameObject per triangle, then disables and
 * destroys the original. Each submesh's index list is read three indices at a time. The positions,
 * normals, uv and uv2 of those three vertices go into a new single-triangle mesh, which gets that
 * submesh's material and the original's lightmap index and offset.
 */
using UnityEngine;

[System.Serializable]
public class MeshSplit : MonoBehaviour {

	public virtual void SplitMesh(){
		
		MeshFilter meshFilter = (MeshFilter)GetComponent(typeof(MeshFilter));
		MeshRenderer _renderer = (MeshRenderer)GetComponent(typeof(MeshRenderer));
		
		Mesh mesh = meshFilter.mesh;		
		Vector3[] vertices = mesh.vertices;
		Vector3[] normals = mesh.normals;
		Vector2[] uvs = mesh.uv;
		
		int lightmapIndex = _renderer.lightmapIndex;
		Vector2[] lightmapUV = mesh.uv2;
		Vector4 lightmapOffset = _renderer.lightmapTilingOffset;
		
		// The mesh must have normals, uv and uv2 for every vertex, since each is read with the
		// same triangle index.
		for( int sub=0; sub<mesh.subMeshCount;sub++){
			int[] indices = mesh.GetTriangles(sub);			
			
			for(int i=0; i<indices.Length; i+=3){
				Vector3[] newVerts = new Vector3[3];
				Vector3[] newNormals = new Vector3[3];
				Vector2[] newUvs = new Vector2[3];
				Vector2[] newLightmapUV = new Vector2[3];
				
				for(int n=0; n<3; n++){					
					int index = indices[i + n];
					
					newVerts[n] = (vertices[index]);
					newUvs[n] = (uvs[index]);
					newLightmapUV[n] = (lightmapUV[index]);
					newNormals[n] = normals[index];
				}
				
				Mesh tri = new Mesh();
				tri.vertices = newVerts;
				tri.normals = newNormals;
				tri.uv = newUvs;
				tri.uv2 = newLightmapUV;
				tri.triangles = new int[] { 0, 1, 2 };
				
				// Names restart at each submesh: a submesh with 12 indices yields Triangle 0
				// through Triangle 3.
				GameObject triangle = new GameObject("Triangle " + (i/3) );
				// Vertices stay in local space, so each piece copies position, rotation and scale.
				triangle.transform.position = transform.position;
				triangle.transform.rotation = transform.rotation;
				triangle.transform.localScale = transform.lossyScale;
				
				MeshRenderer tr = (MeshRenderer)triangle.AddComponent(typeof(MeshRenderer));
				tr.material = _renderer.materials[sub];
				tr.lightmapIndex = lightmapIndex;
				tr.lightmapTilingOffset = lightmapOffset;
				MeshFilter tf = (MeshFilter)triangle.AddComponent(typeof(MeshFilter));				
				tf.mesh = tri;
			}
		}	
	
		_renderer.enabled = false;
		Destroy(gameObject);
	}	

	public virtual void Awake () {
		SplitMesh();
	}
	
	public virtual void Main(){}
	
}
