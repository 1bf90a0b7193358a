using UnityEngine;

[RequireComponent(typeof(PolygonCollider2D))]
[RequireComponent(typeof(MeshFilter))]
[RequireComponent(typeof(MeshRenderer))]
[ExecuteInEditMode]
public class ColliderToMesh : MonoBehaviour
{
	private PolygonCollider2D pc2;

	void Awake()
	{
		pc2 = gameObject.GetComponent<PolygonCollider2D>();
		int totalPoints = pc2.points.Length;

		MeshFilter mf = GetComponent<MeshFilter>();
		Mesh mesh = new Mesh();

		Vector2[] vv2 = pc2.points;
		Vector3[] v3 = new Vector3[totalPoints];
		for (int x = 0; x < totalPoints; ++x)
		{
			Vector2 v2 = vv2[x];
			v3[x] = new Vector3(v2.x, v2.y, 0f);
		}

		Vector2[] uv = new Vector2[v3.Length];
		for (int i = 0; i < uv.Length; ++i) uv[i] = new Vector2(v3[i].x, v3[i].y);

		Triangulator tr = new Triangulator(vv2);
		int[] indices = tr.Triangulate();
		mesh.Clear();
		mesh.vertices = v3;
		mesh.triangles = indices;
		mesh.uv = uv;

		mf.mesh = mesh;
	}
}
