/*
 * Draws a cubic Bezier curve through four transforms into a LineRenderer every frame, in the
 * editor too. It samples numOfPoints evenly spaced t values and evaluates the cubic form; the
 * linear and quadratic helpers are lower-order forms of the same formula.
 */
using UnityEngine;

[ExecuteInEditMode]
public class Bezier : MonoBehaviour
{
    public Transform point0, point1, point2, point3;
    [Range(0,1)]
    public float t;
    public LineRenderer line;
    public int numOfPoints = 50;

    private Vector3[] positions = new Vector3[50];
    // Start is called before the first frame update
    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {
          line.positionCount = numOfPoints;
        DrawLinesCurve();
    }
    void DrawLinesCurve()
    {
        // The buffer only grows: raising numOfPoints reallocates it, and lowering it keeps the
        // larger array.
        if (positions.Length < numOfPoints)
        {
            positions = new Vector3[numOfPoints];
        }
        // Samples run from t = 0 to t = 1, so the line starts at point0 and ends at point3; with 4
        // points t is 0, 1/3, 2/3, 1.
        for (int i = 0; i < numOfPoints; i++)
        {
            t = numOfPoints > 1 ? i / (float)(numOfPoints - 1) : 0;
            positions[i] = CalculateCubicBezierCurve(t, point0.position, point1.position, point2.position, point3.position);
            Debug.Log(t);
        }
        line.SetPositions(positions);
    }
    Vector3 CalculateLinearBezrirCurve(float t,Vector3 p0,Vector3 p1)
    {
        Vector3 p = p0 + t*(p1-p0);
        return p;
    }
    /// <summary>
    /// With u = 1 - t the weights are u², 2ut and t²; at t = 0.5 they are 0.25, 0.5 and 0.25.
    /// </summary>
    Vector3 CalculateQuadradicBezierCurve(float t , Vector3 p0, Vector3 p1, Vector3 p2)
    {
        float u = 1 - t;
        float uu = u * u;
        float tt = t * t;

        Vector3 p = uu * p0;
        p += 2 * u * t * p1;
        p += tt * p2;

        return p;

    }
    /// <summary>
    /// Weights are u³, 3u²t, 3ut² and t³, which always sum to 1; at t = 0.5 they are 0.125, 0.375,
    /// 0.375 and 0.125.
    /// </summary>
    Vector3 CalculateCubicBezierCurve(float t, Vector3 p0, Vector3 p1, Vector3 p2 ,Vector3 p3)
    {
        float u = 1 - t;
        float uu = u*u;
        float uuu = u*u*u;
        float tt = t * t;
        float ttt = t * t * t;
        
        Vector3 p = uuu*p0;
        p += 3*uu*t*p1;
        p += 3*u*tt*p2;
        p += ttt*p3;

        return p;

    }
}
