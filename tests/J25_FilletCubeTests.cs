/*
 * Checks CreateFilletCube. After a frame, the mesh named MyFilletCube is filled with vertices that
 * lie at _radius from the inner box, which is the box shrunk by the radius. The triangles form a
 * closed surface, and gizmo drawing puts a sphere at each vertex in world space.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class J25_FilletCubeTests
{
    [Fact]
    public void J25_Start_builds_a_closed_rounded_mesh_over_the_frames_and_gizmos_draw_its_vertices()
    {
        TestEngine.Fresh(RuntimePlatform.LinuxPlayer);
        var go = new GameObject("cube");
        go.transform.position = new Vector3(10, 0, 0);
        go.AddComponent<MeshFilter>();
        go.AddComponent<MeshRenderer>();
        var cube = go.AddComponent<CreateFilletCube>();
        cube.sizeX = 3; cube.sizeY = 2; cube.sizeZ = 4; cube._radius = 0.5f;
        EngineHost.Frame();
        var mesh = go.GetComponent<MeshFilter>().mesh;
        Assert.Equal("MyFilletCube", mesh.name);
        // Polls for up to 5 seconds until the mesh has vertices.
        Assert.True(EngineHost.Run(5, () => mesh.vertices.Length > 0));

        // 8 corners + 4*(3+2+4-3) edge points + 2*(2*1 + 1*3 + 2*3) face points; 3*4*(3*2 + 3*4 + 2*4) indices.
        var v = mesh.vertices;
        var t = mesh.triangles;
        Assert.Equal(54, v.Length);
        Assert.Equal(312, t.Length);
        foreach (var p in v)
        {
            // The inner box spans radius to size - radius on each axis, so every vertex is exactly
            // 0.5 from it.
            var inner = new Vector3(Mathf.Clamp(p.x, 0.5f, 2.5f), Mathf.Clamp(p.y, 0.5f, 1.5f), Mathf.Clamp(p.z, 0.5f, 3.5f));
            Assert.Equal(0.5f, (p - inner).magnitude, 3);
        }
        // Closed surface: every directed edge is met once, and once the other way round by its neighbour.
        var edges = new List<(int, int)>();
        for (int i = 0; i < t.Length; i += 3)
            for (int k = 0; k < 3; k++) edges.Add((t[i + k], t[i + (k + 1) % 3]));
        // No directed edge may repeat; a repeat would mean overlapping or flipped faces.
        Assert.Equal(edges.Count, edges.Distinct().Count());
        Assert.All(edges, e => Assert.Contains((e.Item2, e.Item1), edges));

        Gizmos.spheres.Clear();
        EngineHost.DrawGizmos(go);
        // The spheres are at the vertices shifted by the object's position (10, 0, 0).
        Assert.Equal(v.Select(p => p + new Vector3(10, 0, 0)), Gizmos.spheres);
    }
}
