/*
 * Samples one or more cubic Bezier segments into a table of points and answers two queries from
 * it: the Y value for a given X, used as an easing curve, and the point at a parameter t.
 * setCtrlPoints copies the control points, sizes the table from their count and m_nSamples, and
 * fills it through makeCurve and MakeCubicBezierEx; the queries only read that table. The
 * constructor loads the CBEZIER template, so a new solver is ready to use. A value set by
 * setNSamplePerCurve takes effect on the next setCtrlPoints call.
 */
using Ralrabex.Engine3D.Model3D;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Ralrabex.Engine3D.MotionSystem
{
    /**
	 *
	 *  Bezier Curve를 이용해 Curve 위의 값을 구하는 class
	 *
	 */

    public class HyCurveSolver
    {
        //구간별로 점이 어디쯤에 있는지 미리 계산해두는 배열 입니다.
        private RHVector3[] m_curveSamples;
        //Bezier Curve 만들때 필요한 제어점 버퍼.
        private RHVector3[] m_ctrlPoints;
        /// <summary>
        /// Samples per segment, both ends included, so 20 gives 19 steps of 1/19 in t.
        /// </summary>
        private int m_nSamples = 20; //각 곡선마다 몇개의 데이타를 만들 지 결정.

        internal HyCurveSolver()
        {
            setCurveType(TCurve.CBEZIER);
        }

        protected HyCurveSolver clone()
        {
            HyCurveSolver clone = new HyCurveSolver();
            // Array.Clone copies the arrays shallowly; the elements themselves are not duplicated.
            clone.m_curveSamples = this.m_curveSamples.Clone() as RHVector3[];
            clone.m_ctrlPoints = this.m_ctrlPoints.Clone() as RHVector3[];
            clone.m_nSamples = this.m_nSamples;
            return clone;
        }

        protected void setNSamplePerCurve(int n)
        {
            m_nSamples = n;
        }

        protected int getNSamplesPerCurve()
        {
            return m_nSamples;
        }

        protected RHVector3[] getCurveSamples()
        {
            return m_curveSamples;
        }

        protected RHVector3[] getCtrlPoints()
        {
            return m_ctrlPoints;
        }

        protected static double dbl(double x)
        {
            return x * x;
        }

        protected static double triple(double x)
        {
            return x * x * x;
        }

        /// <summary>
        /// Bernstein form of one cubic Bezier coordinate; at t = 0.5 the four weights are 0.125,
        /// 0.375, 0.375 and 0.125.
        /// </summary>
        protected static double cubicBezier(
            double p0, double p1,
            double p2, double p3, double t
        )
        {
            return p0 * triple(1 - t) + p1 * (3 * t * dbl(1 - t)) + p2 * 3 * dbl(t) * (1 - t) + p3 * triple(t);
        }

        /// <summary>
        /// Writes num samples for t from 0 to 1, in steps of 1/(num - 1), into outVec starting at
        /// startIndex. It sets X, Y and Z on existing elements, so the target slots must already
        /// hold vectors.
        /// </summary>
        protected static void MakeCubicBezierEx(
            RHVector3[] pv4, //pv[4]
            RHVector3[] outVec,
            int startIndex,
            int num
        )
        {
            if (pv4 == null || outVec == null)
                return;
            float delta = 1.0f / (num - 1);
            float f = 0.0f;

            for (int i = 0; i < num; i++)
            {
                outVec[startIndex + i].X = (float)cubicBezier(pv4[0].X, pv4[1].X, pv4[2].X, pv4[3].X, f);
                outVec[startIndex + i].Y = (float)cubicBezier(pv4[0].Y, pv4[1].Y, pv4[2].Y, pv4[3].Y, f);
                outVec[startIndex + i].Z = (float)cubicBezier(pv4[0].Z, pv4[1].Z, pv4[2].Z, pv4[3].Z, f);
                f += delta;
            }
        }

        /// <summary>
        /// Control points come in groups of three, and n points make n/3 - 1 segments. Segment i
        /// runs from point 3i+2 to point 3(i+1)+2, with handles 3i+1 and 3(i+1). For the CBEZIER
        /// template that is (0,0) to (1,1) with handles (0.41,0.08) and (0.04,0.99). Each segment
        /// fills its own block of sizePerCurve entries.
        /// </summary>
        protected static void makeCurve(
            RHVector3[] ctrlPoints,
            RHVector3[] bufCtrlPoints,
            RHVector3[] bufCurveTable,
            int sizePerCurve
        )
        {
            int n = ctrlPoints.Length;
            if (n == 0)
                return;
            int nCurve = n / 3;

            int i;
            RHVector3[] pCP4 = new RHVector3[4];
            for (i = 0; i < nCurve - 1; ++i)
            {
                pCP4[0] = ctrlPoints[i * 3 + 2];
                pCP4[1] = ctrlPoints[i * 3 + 1];
                pCP4[2] = ctrlPoints[(i + 1) * 3 + 0];
                pCP4[3] = ctrlPoints[(i + 1) * 3 + 2];
                MakeCubicBezierEx(pCP4, bufCurveTable, i * sizePerCurve, sizePerCurve);
            }
        }

        /// <summary>
        /// Assumes X increases along the table. It guesses a start index from x, walks up or down
        /// to the sample just past x, and interpolates linearly between that sample and the one
        /// before it; an exact X match returns its Y directly.
        /// </summary>
        protected static float solveYValueFromCurve(RHVector3[] table, float x)
        {
            if (table == null)
                return 0.0f;
            int n = table.Length;
            // Example: with 20 samples, x = 0.5 gives a start guess of 9, and any x below 0.05
            // truncates to 0.
            int index = (int)((x * n) - 1);

            int low = index;
            int high = index;

            if (x == 0)
                return table[0].Y;

            if (table[index].X < x)
            {
                for (; index < n; index++)
                {
                    if (table[index].X > x)
                    {
                        low = index;
                        break;
                    }
                    else if (table[index].X == x)
                    {
                        return table[index].Y;
                    }
                }
            }
            else if (table[index].X > x)
            {
                for (; index >= 0; index--)
                {
                    if (table[index].X < x)
                    {
                        low = index + 1;
                        break;
                    }
                    else if (table[index].X == x)
                    {
                        return table[index].Y;
                    }
                }
            }
            else
            {
                return table[index].Y;
            }
            // low is the sample just above x, and high is the one just below it.
            high = low - 1;

            if (low == high)
            {
                return table[low].Y;
            }

            RHVector3 subxy = table[low].Sub(table[high]);
            // Example: with high at X 0.4, Y 0.2 and low at X 0.5, Y 0.4, x = 0.45 yields 0.3.
            float factor = (x - (table[high].X)) / subxy.X;
            return table[high].Y + (subxy.Y) * factor;
        }

        /// <summary>
        /// Maps t onto the table by t times the length, not the length minus one, so t = 1 reaches
        /// the last sample through the clamp. With 20 samples, t = 0.52 gives index 10 and fraction
        /// 0.4, blending 0.6 of sample 10 with 0.4 of sample 11. A whole-number position returns
        /// its sample unblended.
        /// </summary>
        protected static RHVector3 getVectorAtTFromSamples(RHVector3[] samples, double t)
        {
            RHVector3 ret = new RHVector3();

            if (samples == null)
                return ret;

            int nSamples = samples.Length;
            int nLastIndex = nSamples - 1;

            int index = (int)(t * nSamples);
            double fraction = ((float)t * nSamples) - ((float)index);

            if (fraction == 0 || index >= nLastIndex)
                return samples[Math.Min(index, nLastIndex)];
            int nextIndex = index + 1;
            double f1 = 1.0 - fraction;
            ret = samples[index].Mul((float)f1).Add(samples[nextIndex].Mul((float)fraction));
            return ret;
        }

        /// <summary>
        /// An empty array changes nothing. Six points give one segment of m_nSamples entries, and
        /// nine give two. Each point is copied and must be an RHVector3, or the cast throws.
        /// </summary>
        protected void setCtrlPoints(object[] ctrlPoints)
        {
            int n = ctrlPoints.Length;
            if (n == 0)
                return;

            int nCurve = n / 3;

            m_ctrlPoints = new RHVector3[n];

            int i;

            for (i = 0; i < n; ++i)
            {
                m_ctrlPoints[i] = new RHVector3((RHVector3)ctrlPoints[i]);
            }

            int nSamples = (nCurve - 1) * m_nSamples;
            m_curveSamples = new RHVector3[nSamples];
            for (i = 0; i < nSamples; ++i)
            {
                m_curveSamples[i] = new RHVector3();
            }

            makeCurve(m_ctrlPoints, m_ctrlPoints, m_curveSamples, m_nSamples);

        }


        //베지어 곡선을 만들려면 적어도 4개의 제어점이 필요 하다. 4개의 점이 있어야 Bezier Curve 를 표현할 수 있다.

        protected void setCtrlPoints4(RHVector3 p0, RHVector3 p1, RHVector3 p2, RHVector3 p3)
        {
            // This six-slot layout puts p0, p1, p2 and p3 at indices 2, 1, 3 and 5, the slots
            // makeCurve reads. The result is one segment from p0 to p3 with handles p1 and p2.
            RHVector3[] arrPoint4 = new RHVector3[6];
            arrPoint4[0] = p0;
            arrPoint4[1] = p1;
            arrPoint4[2] = p0;
            arrPoint4[3] = p2;
            arrPoint4[4] = p3;
            arrPoint4[5] = p3;
            setCtrlPoints(arrPoint4);
        }

        /// <summary>
        /// An unknown type leaves the list empty, so the current curve is kept. In the constructor
        /// the table then stays null, and the queries return 0 or a new default vector.
        /// </summary>
        protected void setCurveType(int type)
        {
            List<RHVector3> ctrlInfo = new List<RHVector3>();
            getCurveTemplate(ctrlInfo, type);
            setCtrlPoints(ctrlInfo.ToArray());
        }


        public float getYValueOfCurve(float x)
        {
            // Inputs above 1 are clamped to 1 so the lookup stays inside the table.
            return solveYValueFromCurve(getCurveSamples(), Math.Min(1, x));
        }

        public RHVector3 getVectorOnCurve(double t)
        {
            return getVectorAtTFromSamples(getCurveSamples(), t);
        }

        protected static void getCurveTemplate(List<RHVector3> list, int type)
        {
            switch (type)
            {
                // All three points in each group are equal, so the single segment is a straight
                // line from (0,0) to (1,1).
                case TCurve.CLINEAR:
                    //start point (point 0) ctrol point
                    list.Add(new RHVector3(0.0f, 0.0f, 0.0f));
                    list.Add(new RHVector3(0.0f, 0.0f, 0.0f));
                    list.Add(new RHVector3(0.0f, 0.0f, 0.0f));
                    //end point (point 1) ctrol point
                    list.Add(new RHVector3(1.0f, 1.0f, 0.0f));
                    list.Add(new RHVector3(1.0f, 1.0f, 0.0f));
                    list.Add(new RHVector3(1.0f, 1.0f, 0.0f));
                    break;
                case TCurve.CBEZIER:
                    //start point (point 0) ctrol point
                    list.Add(new RHVector3(0.0f, 0.0f, 0.0f));
                    list.Add(new RHVector3(0.41f, 0.08f, 0.0f));
                    //end point (point 1) ctrol point
                    list.Add(new RHVector3(0.0f, 0.0f, 0.0f));
                    list.Add(new RHVector3(0.04f, 0.99f, 0.0f));

                    list.Add(new RHVector3(1.0f, 1.0f, 0.0f));
                    list.Add(new RHVector3(1.0f, 1.0f, 0.0f));
                    break;
            }
        }
    }
}
