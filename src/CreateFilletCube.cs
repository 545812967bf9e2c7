/*
 * Builds a box mesh of sizeX by sizeY by sizeZ unit cells whose edges and corners are rounded to
 * _radius. Start launches two coroutines. GenerateVertex places one vertex per frame, so the gizmo
 * spheres show the shape growing, then rounds every vertex and hands both arrays to the mesh.
 * GenerateTriangle waits one frame and then fills m_triangle in one pass: side rings first, then
 * the top and bottom caps. The final mesh assignment needs m_triangle already filled, which holds
 * because the vertex coroutine yields once per vertex.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(MeshFilter), typeof(MeshRenderer))]
public class CreateFilletCube : MonoBehaviour
{
    private Mesh m_Mesh;
    private Vector3[] m_Vertex;
    private int[] m_triangle;
    public int sizeX, sizeY, sizeZ;
    public float _radius;
    private Vector3[] _normals;

    void Start()
    {
        m_Mesh = new Mesh();
        GetComponent<MeshFilter>().mesh = m_Mesh;
        m_Mesh.name = "MyFilletCube";
        StartCoroutine(GenerateVertex());
        StartCoroutine(GenerateTriangle());
    }
    /// <summary>
    /// Corners, edge interiors and face interiors are each counted once; sizes 2,2,2 give 8 + 12 +
    /// 6 = 26, matching three rings of 8 plus one inner vertex on the top and one on the bottom.
    /// </summary>
    int GetVertexCount()
    {
        int cornerVertices = 8;
        int edgeVertices = (sizeX + sizeY + sizeZ - 3) * 4;
        int faceVertices = (sizeX - 1) * (sizeY - 1) * 2 + (sizeY - 1) * (sizeZ - 1) * 2 + (sizeX - 1) * (sizeZ - 1) * 2;
        return cornerVertices + edgeVertices + faceVertices;
    }
    /// <summary>
    /// Each term covers a pair of opposite faces at two triangles per unit square: x by y for front
    /// and back, x by z for top and bottom, y by z for the two sides. Sizes 2,2,2 give 16 + 16 + 16
    /// = 48 triangles, or 144 indices.
    /// </summary>
    int GetTriangleCount()
    {
        int ringsTriangles = sizeX * sizeY * 4;
        int topTriangle = sizeX * sizeZ * 4;
        int bottomTriangle = sizeY * sizeZ * 4;
        return ringsTriangles + topTriangle + bottomTriangle;
    }

    IEnumerator GenerateVertex()
    {
        m_Vertex = new Vector3[GetVertexCount()];
        _normals = new Vector3[GetVertexCount()];
        int index = 0;
        // Each y level adds one ring walking the perimeter: along z=0, up the x=sizeX side, back
        // along z=sizeZ, then down the x=0 side. A ring therefore holds 2*(sizeX+sizeZ) vertices,
        // and vertex i plus the ring length sits directly above vertex i.
        for (int y = 0; y < sizeY + 1; y++)
        {
            for (int x = 0; x < sizeX + 1; x++)
            {
                m_Vertex[index++] = new Vector3(x, y, 0);
                yield return new WaitForEndOfFrame();
            }
            for (int z = 1; z < sizeZ + 1; z++)
            {
                m_Vertex[index++] = new Vector3(sizeX, y, z);
                yield return new WaitForEndOfFrame();
            }
            for (int x = sizeX - 1; x > -1; x--)
            {
                m_Vertex[index++] = new Vector3(x, y, sizeZ);
                yield return new WaitForEndOfFrame();
            }
            for (int z = sizeZ - 1; z > 0; z--)
            {
                m_Vertex[index++] = new Vector3(0, y, z);
                yield return new WaitForEndOfFrame();
            }
        }

        // The top face's inner vertices follow in rows by z, then the bottom face's; the cap code
        // depends on this order.
        for (int z = 1; z < sizeZ; z++)
        {
            for (int x = 1; x < sizeX; x++)
            {
                m_Vertex[index++] = new Vector3(x, sizeY, z);
                yield return new WaitForEndOfFrame();
            }
        }
        for (int z = 1; z < sizeZ; z++)
        {
            for (int x = 1; x < sizeX; x++)
            {
                m_Vertex[index++] = new Vector3(x, 0, z);
                yield return new WaitForEndOfFrame();
            }
        }



        // Rounding runs only once all positions exist. Each vertex moves onto the sphere of radius
        // _radius around its clamped center. With _radius 0.5, the corner (0,0,0) gets center
        // (0.5,0.5,0.5) and lands at about 0.21 on each axis, while a face interior vertex keeps
        // its place.
        for (int i = 0; i < m_Vertex.Length; i++)
        {
            var center = GetNormal(i);
            ResetVertexPos(i, center);
        }

        // Vertices are set before triangles because Unity checks triangle indices against the
        // current vertex count.
        m_Mesh.vertices = m_Vertex;
        m_Mesh.triangles = m_triangle;
    }

    IEnumerator GenerateTriangle()
    {
        // The single yield lets one frame pass before any indices are written; everything after it
        // runs within one frame.
        m_triangle = new int[GetTriangleCount() * 3];
        yield return null;
        int circleVertexCount = (sizeX + sizeZ) * 2;
        //三角形索引
        int v = 0;
        int index = 0;
        // In each layer, ring vertex v joins the next ring vertex and the two above them. After
        // the loop, v is sizeY times the ring length, the first vertex of the top ring, and index
        // points just past the side triangles.
        for (int y = 0; y < sizeY; y++)
        {
            //sizeX + sizeZ 代表圈数
            for (int i = 0; i < circleVertexCount; i++)
            {
                //k k+1 ……   中点…… k+circleVertexCount,k+circleVertexCount+1
                SetQuad(m_triangle, index, v, v + 1, v + circleVertexCount, v + circleVertexCount + 1, circleVertexCount);
                v++;
                index += 6;
            }
        }

        GenerateTop(v, index, circleVertexCount);
    }

    /// <summary>
    /// 生成顶部三角形
    /// </summary>
    void GenerateTop(int v, int triangleIndex, int circleVertexCount)
    {
        //生成顶部外部
        for (int i = 0; i < sizeX - 1; i++)
        {
            // This is the front strip of the top. At i 0 the far pair is the ring vertex at
            // x=0,z=1 (v+ring-1) and the first inner vertex (v+ring). From i 1 on, the same
            // offsets land in the first inner row, because the inner grid starts right after the
            // top ring.
            SetQuad(m_triangle, triangleIndex, v, v + 1, v + circleVertexCount - 1, v + circleVertexCount);
            v++;
            triangleIndex += 6;
        }
        // Front-right corner: v+2 is the ring vertex on the x=sizeX side at z=1.
        SetQuad(m_triangle, triangleIndex, v, v + 1, v - 1 + circleVertexCount, v + 2);
        triangleIndex += 6;

        //内部计算
        //四个角
        int k = circleVertexCount * (sizeY + 1) - 1;
        // k starts at the last top-ring vertex, (0,sizeY,1), and walks backward up the x=0 side;
        // c1 walks the inner grid row by row; x walks up the x=sizeX side of the ring.
        int c1 = k + 1;
        int width = sizeX - 1;

        int x = v + 2;
        // Each inner row is one strip: a left quad from the ring, sizeX-2 inner quads, and a right
        // quad back to the ring. width is the inner row length, so c1+width is the vertex one row
        // further in z.
        for (int z = 0; z < sizeZ - 2; z++)
        {
            SetQuad(m_triangle, triangleIndex, k, c1, k - 1, c1+width);
            triangleIndex += 6;
            for (int i = 0; i < sizeX-2; i++)
            {
                SetQuad(m_triangle, triangleIndex, c1, c1+1, c1 + width, c1+width+1);
                triangleIndex += 6;
                c1++;
            }
            SetQuad(m_triangle, triangleIndex, c1, x, c1+width, x + 1);
            triangleIndex += 6;

            k--; c1++; x++;
        }
        // The back strip takes its far side from the ring along z=sizeZ, which runs backward, so
        // k-1 is the corner (0,sizeY,sizeZ) and k-2 is the vertex at x=1.
        SetQuad(m_triangle, triangleIndex, k, c1, k - 1, k-2);
        k -= 2; triangleIndex += 6;
        for (int i = 0; i < sizeX - 2; i++)
        {
            SetQuad(m_triangle, triangleIndex, c1, c1 + 1, k, k-1);
            triangleIndex += 6;
            c1++;k--;
        }
        SetQuad(m_triangle, triangleIndex, c1, x, k, k - 1);
        triangleIndex += 6;

        GenerateBottom(v, triangleIndex, circleVertexCount);
    }

    /// <summary>
    /// 生成底部三角形
    /// </summary>
    void GenerateBottom(int v, int triangleIndex, int circleVertexCount)
    {
        // The bottom mirrors the top: k is the last vertex of the first ring, and c1 is the first
        // bottom inner vertex (25 for sizes 2,2,2). The corners are listed in reversed order, so
        // the faces point down.
        int k = circleVertexCount - 1;
        int c1 = m_Vertex.Length - ((sizeX - 1) * (sizeZ - 1));
        //四个角
        SetQuad(m_triangle, triangleIndex, k, c1, 0, 1);
        triangleIndex += 6;
        int x = 1;
        for (int i = 0; i < sizeX - 2; i++)
        {
            SetQuad(m_triangle, triangleIndex, c1, c1+1, x, x + 1);
            triangleIndex += 6;
            x++; c1++;
        }
        SetQuad(m_triangle, triangleIndex, c1, x+2, x , x + 1);
        triangleIndex += 6;
        c1++;x += 2;

        
        // Middle rows step one inner row in +z; c1-sizeX+1 is the vertex one row back, since an
        // inner row holds sizeX-1 vertices.
        for (int z =0; z < sizeZ - 2; z++)
        {
            SetQuad(m_triangle, triangleIndex, k-1, c1, k, c1-sizeX+1);
            triangleIndex += 6;
            for (int i = 0; i < sizeX-2; i++)
            {
                SetQuad(m_triangle, triangleIndex, c1, c1 + 1, c1 - sizeX + 1, c1 - sizeX + 2);
                triangleIndex += 6;
                c1++;
            }
            SetQuad(m_triangle, triangleIndex, c1, x + 1, c1 - sizeX + 1, x);
            triangleIndex += 6;
            k--; c1++;x++;
        }
        // c1 steps back to the start of the last inner row, whose far side is the ring along
        // z=sizeZ, read backward through c2.
        c1 = c1 - sizeX + 1;
        SetQuad(m_triangle, triangleIndex, k - 1, k-2, k, c1);
        triangleIndex += 6;
        int c2 = k - 2;
        for (int i = 0; i < sizeX - 2; i++)
        {
            SetQuad(m_triangle, triangleIndex, c2, c2-1, c1, c1 + 1);
            triangleIndex += 6;
            c2--; c1++;
        }
        SetQuad(m_triangle, triangleIndex, c2, c2 - 1, c1, c2 - 2);
        triangleIndex += 6;
    }

    /// <summary>
    /// 生成顶点索引
    /// </summary>
    void SetQuad(int[] triangle, int index, int v00, int v10, int v01, int v11, int circleVertexCount)
    {
        //给顶部多余的顶点赋值
        v10 = v00/circleVertexCount*circleVertexCount + v10 % circleVertexCount;
        // v10 has just been wrapped into v00's ring by integer division. With a ring length of 8,
        // v00 7 gives v10 0 rather than 8, which closes the ring, while v00 3 gives 4. v11 is
        // always rebuilt from v10, so the value passed in is ignored.
        v11 = v10 + circleVertexCount;
        //左下角三角形
        triangle[index] = v00;
        triangle[index + 1] = v01;
        triangle[index + 2] = v10;
        //右上角三角形
        triangle[index + 3] = v01;
        triangle[index + 4] = v11;
        triangle[index + 5] = v10;
    }
    /// <summary>
    /// Writes the quad as two triangles sharing the v01–v10 diagonal, six indices from index on;
    /// swapping which corners are passed as v10 and v01 flips the face direction.
    /// </summary>
    void SetQuad(int[] triangle, int index, int v00, int v10, int v01, int v11)
    {
        //左下角三角形
        triangle[index] = v00;
        triangle[index + 1] = v01;
        triangle[index + 2] = v10;
        //右上角三角形
        triangle[index + 3] = v01;
        triangle[index + 4] = v11;
        triangle[index + 5] = v10;
    }
    private void OnDrawGizmos()
    {
        // m_Vertex is null until GenerateVertex starts. Entries not yet reached draw at the
        // object's origin, and every ray has zero length until the rounding pass fills _normals.
        if (m_Vertex == null)
            return;
        for (int i = 0; i < m_Vertex.Length; i++)
        {
            var pos = transform.TransformPoint(m_Vertex[i]);
            Gizmos.DrawSphere(pos, 0.1f);
            Gizmos.DrawRay(pos, _normals[i]);
        }
    }

    /// <summary>
    /// 获取顶点圆心
    /// </summary>
    Vector3 GetNormal(int i)
    {
        var point = m_Vertex[i];

        // Clamps each axis into [_radius, size-_radius], and the clamped point is the center of
        // the rounding sphere; only axes near a border move it. With _radius 0 the center equals
        // the point and the normal is zero, so the vertex stays where it is.
        Vector3 center = point;
        if (point.x < _radius)
            center.x = _radius;
        else if (point.x > sizeX - _radius)
            center.x = sizeX - _radius;

        if (point.y < _radius)
            center.y = _radius;
        else if (point.y > sizeY - _radius)
            center.y = sizeY - _radius;

        if (point.z < _radius)
            center.z = _radius;
        else if (point.z > sizeZ - _radius)
            center.z = sizeZ - _radius;

        _normals[i] = (point - center).normalized;
        return center;
    }
    /// <summary>
    /// 圆角顶点坐标计算
    /// </summary>
    void ResetVertexPos(int i, Vector3 inner)
    {
        m_Vertex[i] = _normals[i] * _radius + inner;
    }



}
