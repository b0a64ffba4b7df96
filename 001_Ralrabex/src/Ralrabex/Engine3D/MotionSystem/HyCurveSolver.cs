using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Ralrabex.Engine3D.Model3D;

namespace Ralrabex.Engine3D.MotionSystem
{
    /**
     * @brief
     * HyCurveSolver Class.
     * Curve type definition. input time => output position value 0~1
     * e.g.
     * (0.0, 0.0) ---------> (1.0, 1.0)
     * Y position is ratio
     * Ctrl Points for Curve X range: 0.0 ~ 1.0
     */
    public class HyCurveSolver
    {
        private RHVector3[] m_curveSamples = null;
        private RHVector3[] m_ctrlPoints = null;
        private int m_nSamples = 20;

        /// <summary>
        /// Builds the default eased curve before any sample count is set. Six template points make
        /// one segment, so the table holds 20 samples.
        /// </summary>
        internal HyCurveSolver()
        {
            setCurveType(1);
        }

        /// <summary>
        /// clone
        /// </summary>
        /// <returns></returns>
        protected HyCurveSolver clone()
        {
            // The new instance first builds the default curve, then its arrays and sample count
            // are overwritten.
            HyCurveSolver retCurveSolver = new HyCurveSolver();
            retCurveSolver.m_curveSamples = m_curveSamples.Clone() as RHVector3[];
            retCurveSolver.m_ctrlPoints = m_ctrlPoints.Clone() as RHVector3[];
            retCurveSolver.m_nSamples = m_nSamples;
            return retCurveSolver;
        }

        /// <summary>
        /// What is NSamples?
        /// m_curveSamples is Position resolution. When sampling N is 10, pre-computes 10 sampling points per curve line and saves it m_curveSamples[10]
        /// When there is $ n control points, it is $ (n-2) * N.
        /// </summary>
        /// <param name="n"></param>
        protected void setNSamplePerCurve(int n)
        {
            // Only read when control points are set. Existing samples keep their old count until
            // setCtrlPoints runs again.
            this.m_nSamples = n;
        }

        /// <summary>
        /// Gets the NSample.
        /// </summary>
        /// <returns>The NSample.</returns>
        protected int getNSamplesPerCurve()
        {
            return this.m_nSamples;
        }

        /// <summary>
        /// Gets the curve samples.
        /// </summary>
        /// <returns>The curve samples.</returns>
        protected RHVector3[] getCurveSamples()
        {
            return this.m_curveSamples;
        }

        protected RHVector3[] getCtrlPoints()
        {
            return this.m_ctrlPoints;
        }

        /// <summary>
        /// Helpers for the Bernstein weights in cubicBezier. At t = 0.5 those weights are 0.125,
        /// 0.375, 0.375 and 0.125.
        /// </summary>
        protected static double dbl(double x) { return x * x; }
        protected static double triple(double x) { return x * x * x; }

        /// <summary>
        /// Make a go
        ///
        /// Source reference: Chapter 7.8 of Foley's Computer Graphics: Principles and Practice, 2nd edition .
        /// The x,y values range from [0,1)
        /// The equations are specialized from [0,1]
        /// p0, p3 values are (0, 0), (1, 1)
        /// </summary>
        protected static double cubicBezier(double p0, double p1, double p2, double p3, double t)
        {
            //         (1-t)^3 * P0 + 3t(1-t)^2 * P1 + 3t^2(1-t)P2 + t^3*P3
            return p0 * triple(1 - t)
                + p1 * (3.0f * t * dbl(1 - t))
                + p2 * 3.0f * dbl(t) * (1 - t)
                + p3 * triple(t);
        }

        /// <summary>
        /// Makes the cubic bezier ex.
        /// </summary>
        /// <returns>The cubic bezier ex.</returns>
        /// <param name="pv4">Pv4.</param>
        /// <param name="outVec">Out vec.</param>
        /// <param name="startIndex">Start index.</param>
        /// <param name="num">Number.</param>
        protected static void MakeCubicBezierEx(RHVector3[] pv4, RHVector3[] outVec, int startIndex, int num)
        {
            if (pv4 == null || outVec == null)
            {
                return;
            }

            // The step is 1/(num-1), so the first sample is at t = 0 and the last is near t = 1;
            // with num = 20 the step is 1/19. Writes outVec[startIndex] through outVec[startIndex
            // + num - 1], which the caller must allocate.
            float fInc = 1.0f / ((float)(num - 1));
            float fYInc = 0.0f;
            // X is interpolated
            for (int nIndex = 0; nIndex < num; nIndex++)
            {
                // All three axes use the same t, so each sample is a point on the curve. Finding y
                // for a given x happens later, in solveYValueFromCurve.
                outVec[startIndex + nIndex].X = (float)cubicBezier(pv4[0].X, pv4[1].X, pv4[2].X, pv4[3].X, fYInc);
                outVec[startIndex + nIndex].Y = (float)cubicBezier(pv4[0].Y, pv4[1].Y, pv4[2].Y, pv4[3].Y, fYInc);
                outVec[startIndex + nIndex].Z = (float)cubicBezier(pv4[0].Z, pv4[1].Z, pv4[2].Z, pv4[3].Z, fYInc);
                fYInc += fInc;
            }
        }

        /// <summary>
        /// Makes the curve. openCL's => MakeCurvex
        /// </summary>
        /// <returns>The curve.</returns>
        /// <param name="ctrlPoints">Control points.</param>
        /// <param name="bufCtrlPoints"></param>
        /// <param name="bufCurveTable">Result </param>
        /// <param name="sizePerCurve">Samples Per Curve</param>
        protected static void makeCurve(RHVector3[] ctrlPoints, RHVector3[] bufCtrlPoints, RHVector3[] bufCurveTable, int sizePerCurve)
        {
            int nCtrlPoints = ctrlPoints.Length;
            if (nCtrlPoints == 0)
            {
                return;
            }

            // Points come in groups of three and n / 3 truncates, so leftover points are ignored.
            // n groups make n - 1 segments.
            int nNumCurves = nCtrlPoints / 3;

            RHVector3[] targetPoints = new RHVector3[4];
            // interpolate and sample curves
            for (int nIndex = 0; nIndex < nNumCurves - 1; nIndex++)
            {
                // Segment i runs from point 3i+2 to point 3(i+1)+2, with points 3i+1 and 3(i+1) as
                // its handles. For six points that is indices 2, 1, 3, 5.
                targetPoints[0] = ctrlPoints[nIndex * 3 + 2];
                targetPoints[1] = ctrlPoints[nIndex * 3 + 1];
                targetPoints[2] = ctrlPoints[(nIndex + 1) * 3];
                targetPoints[3] = ctrlPoints[(nIndex + 1) * 3 + 2];

                // Each segment fills its own block of sizePerCurve entries, so bufCurveTable must
                // hold (n / 3 - 1) * sizePerCurve entries.
                MakeCubicBezierEx(targetPoints, bufCurveTable, nIndex * sizePerCurve, sizePerCurve);
            }
        }

        /// <summary>
        /// Solves the Y value of the curve at x by linear interpolation between samples.
        /// </summary>
        /// <returns>The YV alue of curve.</returns>
        /// <param name="table">Table.</param>
        /// <param name="x">The x coordinate.</param>
        protected static float solveYValueFromCurve(RHVector3[] table, float x)
        {
            if (table == null)
            { return 0.0f; }

            int nNumTables = table.Length;

            // Guesses the sample index as if X were evenly spread; x = 0.5 with 20 samples gives
            // 9. Requires 0 <= x <= 1, a non-empty table and samples sorted by ascending X, so the
            // guess and the scans stay inside the table.
            int nXIndex = (int)(x * nNumTables - 1.0f);

            int nFirstIndex = nXIndex;
            int nSecondIndex = nXIndex;

            if (x == 0.0f)
            {
                return table[0].Y;
            }

            // Scans forward for the first sample past x; the pair ending there brackets x.
            if (table[nXIndex].X < x)
            {
                for (; nXIndex < nNumTables; nXIndex++)
                {
                    if (table[nXIndex].X > x)
                    {
                        nSecondIndex = nXIndex;
                        break;
                    }
                    else if (table[nXIndex].X == x)
                    {
                        return table[nXIndex].Y;
                    }
                }
            }
            else if (table[nXIndex].X > x)
            {
                // Scans backward for the last sample before x; the sample after it closes the
                // bracket.
                for (; 0 <= nXIndex; nXIndex--)
                {
                    if (table[nXIndex].X < x)
                    {
                        nSecondIndex = nXIndex + 1;
                        break;
                    }
                    else if (table[nXIndex].X == x)
                    {
                        return table[nXIndex].Y;
                    }
                }
            }
            else
            {
                return table[nXIndex].Y;
            }

            nFirstIndex = nSecondIndex - 1;

            if (nSecondIndex == nFirstIndex)
            {
                return table[nSecondIndex].Y;
            }

            RHVector3 sub = (table[nSecondIndex].Sub(table[nFirstIndex]));
            // Blends linearly inside the bracket. Samples (0.40, 0.30) and (0.45, 0.40) with x =
            // 0.42 give p1 = 0.4 and y = 0.34.
            float p1 = (x - table[nFirstIndex].X) / sub.X;
            return (float)(table[nFirstIndex].Y + sub.Y * p1);
        }

        protected static RHVector3 getVectorAtTFromSamples(RHVector3[] samples, double t)
        {
            RHVector3 samplePos = new RHVector3();

            if (samples == null)
            { return samplePos; }

            int nNumSamples = samples.Length;
            int lastIdx = nNumSamples - 1;

            // t spans the whole table, so t = 0.51 over 20 samples gives idx1 = 10, frac 0.2 and
            // 0.8 * s[10] + 0.2 * s[11]. Any t >= 0.95 returns the last sample; t must not be
            // negative.
            int idx1 = (int)(t * nNumSamples);
            if (idx1 > lastIdx)
            {
                idx1 = lastIdx;
            }
            double frac = (double)((float)t * nNumSamples) - (float)idx1;
            if (frac == 0.0 || idx1 == lastIdx)
            {
                return samples[idx1];
            }
            else
            {
                int idx2 = idx1 + 1;
                double a = 1 - frac;
                double b = frac;
                samplePos = samples[idx1].Mul((float)a).Add(samples[idx2].Mul((float)b));
            }
            return samplePos;
        }

        /// <summary>
        /// Set the new control points and start to generate the samples(when the control point is not changed, there is no need to call it)
        /// If control points contain 5 control points (2 curve lines) => then, the a[3] should be the transit point of curve links
        /// </summary>
        /// <param name="ctrlPoints">Control points.</param>
        protected void setCtrlPoints(object[] ctrlPoints)
        {
            int nCtrlPoints = ctrlPoints.Length;

            // An empty array leaves the previous points and samples in place.
            if (nCtrlPoints == 0)
            {
                return;
            }

            int nNumCurves = nCtrlPoints / 3;
            {
                m_ctrlPoints = new RHVector3[nCtrlPoints];
                for (int nIndex = 0; nIndex < nCtrlPoints; nIndex++)
                {
                    // Each element must be an RHVector3, or this cast throws.
                    m_ctrlPoints[nIndex] = new RHVector3((RHVector3)ctrlPoints[nIndex]);
                }

                // One sample block per segment: six points with 20 samples each give (2 - 1) * 20
                // = 20 samples. Fewer than six points give an empty table.
                int nSamplePoints = (nNumCurves - 1) * m_nSamples;
                m_curveSamples = new RHVector3[nSamplePoints];
                for (int nIndex = 0; nIndex < nSamplePoints; nIndex++)
                {
                    m_curveSamples[nIndex] = new RHVector3();
                }
            }

            // generate the curve samples
            makeCurve(m_ctrlPoints, m_ctrlPoints, m_curveSamples, this.m_nSamples);
        }

        protected void setCtrlPoints4(RHVector3 p0, RHVector3 p1, RHVector3 p2, RHVector3 p3)
        {
            RHVector3[] ctrlPoints = new RHVector3[6];

            ctrlPoints[0] = p0;
            ctrlPoints[1] = p1;
            ctrlPoints[2] = p0;
            ctrlPoints[3] = p2;
            ctrlPoints[4] = p3;
            ctrlPoints[5] = p3;

            this.setCtrlPoints(ctrlPoints);
        }

        /// <summary>
        /// Sets the type of the curve.
        /// Sets the default curve(control points)
        /// Preset template values for 2 curve lines, 3 levels.
        /// type 0 : liner interpolation like y = x
        /// type 1 : standard interpolation : inertia front
        /// </summary>
        /// <param name="type">Type.</param>
        protected void setCurveType(int type)
        {
            List<RHVector3> list = new List<RHVector3>();

            // An unknown type adds nothing, so setCtrlPoints returns early and the current curve
            // stays.
            getCurveTemplate(list, type);

            // The RHVector3[] is accepted as object[] through array covariance.
            setCtrlPoints(list.ToArray());
        }

        /// <summary>
        /// Finding the Y value that matches X from the pre-computed curve(m_curveSamples)
        /// </summary>
        public float getYValueOfCurve(float x)
        {
            // Only the upper bound is clamped; x must not be below 0.
            return (HyCurveSolver.solveYValueFromCurve(this.getCurveSamples(), Math.Min(1.0f, x)));
        }

        /// <summary>
        /// Gets the vector at t.
        /// </summary>
        /// <returns>The vector at t.</returns>
        /// <param name="t">T.</param>
        public RHVector3 getVectorOnCurve(double t)
        {
            // t runs over the sample table in index order, not over x.
            return getVectorAtTFromSamples(this.getCurveSamples(), t);
        }

        /// <summary>
        /// cubicBezier info
        ///
        /// Source reference: Chapter 7.8 of Foley's Computer Graphics: Principles and Practice, 2nd edition.
        /// The x,y values range from [0,1)
        /// The equations are specialized from [0,1]
        /// p0, p3 values are (0, 0), (1, 1)
        ///
        /// ctrl points(control points)
        ///   #define CURVE_DEFAULT_0  {0.f, 0.f}, {0.f, 0.f}, {0.f, 0.f}, {1.f, 1.f}, {1.f, 1.f}, {1.f, 1.f}
        ///   #define CURVE_DEFAULT_1  {0.f, 0.f}, { .41f,.08f}, {0.f, 0.f}, { .04f, .99f }, {1.f, 1.f}, {1.f, 1.f}
        /// There are three points for the each curve edge.
        ///
        /// The  x,y  values range from [0,1)
        /// When x is 0.5, it reading Y value from the curve.
        ///
        /// </summary>
        protected static void getCurveTemplate(List<RHVector3> list, int type)
        {
            // The segment uses indices 2, 1, 3, 5. Here both handles lie on the end points, so X
            // equals Y at every sample, giving y = x.
            if (type == 0)
            {  // linear :Y=X line
                list.Add(new RHVector3(0.0f, 0.0f, 0.0f));
                list.Add(new RHVector3(0.0f, 0.0f, 0.0f));
                list.Add(new RHVector3(0.0f, 0.0f, 0.0f));
                list.Add(new RHVector3(1.0f, 1.0f, 0.0f));
                list.Add(new RHVector3(1.0f, 1.0f, 0.0f));
                list.Add(new RHVector3(1.0f, 1.0f, 0.0f));
            }
            else if (type == 1)
            {
                // (0,0) ~ (1,1)
                list.Add(new RHVector3(0.0f, 0.0f, 0.0f));
                // The segment runs from (0,0) to (1,1) with handles (0.41, 0.08) and (0.04, 0.99).
                list.Add(new RHVector3(0.41f, 0.08f, 0.0f));
                list.Add(new RHVector3(0.0f, 0.0f, 0.0f));
                list.Add(new RHVector3(0.04f, 0.99f, 0.0f));
                list.Add(new RHVector3(1.0f, 1.0f, 0.0f));
                list.Add(new RHVector3(1.0f, 1.0f, 0.0f));
            }
        }
    };
}
