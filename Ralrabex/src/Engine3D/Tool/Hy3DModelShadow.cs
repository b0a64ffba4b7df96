using Ralrabex.Engine3D.Model3D.ModelTemplate3D;

using OpenTK.Graphics.OpenGL;

namespace Ralrabex.Engine3D.Tool
{
	/// <summary>
	/// Hy3dModelShadow class.
	/// 3D 모델의 그림자 표현하며, 초기값은 100*100 이다.
	/// </summary>	
	public class Hy3DModelShadow: Hy3DBox
	{

		/// <summary>
		/// make a new 3d shadow object to the mentioned control
		/// </summary>
		/// <param name="context"></param>
		public Hy3DModelShadow (Hy3DControl context) : base(context, "shadow")
		{
            this.SetSize(100f, 100f, 0.2f);
            SetColor(0.7f, 0.7f, 0.7f, 0.4f);
		}

		/// <summary>
		/// 그림자 겹침을 판단한다.
		/// 보드 밖에서의 다른 모델들과의 겹침을 판단한다.
		/// </summary>
		/// <param name="other"></param>
		/// <returns></returns>
		public bool IntersectsBox(Hy3DModelShadow other)
		{
			if (other == null)
				return false;
			
			// Overlap test for two axis-aligned rectangles centred on Position. Twice the centre
			// gap is compared with the sum of the full sizes, which avoids halving. Rectangles
			// that only touch do not count as overlapping.
			return System.Math.Abs(Position.X - other.Position.X) * 2 < (Dimension.X + other.Dimension.X)
				&& System.Math.Abs(Position.Y - other.Position.Y) * 2 < (Dimension.Y + other.Dimension.Y);
		}		

         /// <summary>
         /// MaxX
         /// </summary>
        public double MaxX
        {
            // Position is the centre of the box, so each edge lies half a dimension away from it.
            get { return Position.X + Dimension.X / 2; }
        }

        /// <summary>
        /// MinX
        /// </summary>
        public double MinX
        {
            get { return Position.X - Dimension.X / 2; }
        }

        /// <summary>
        /// MaxY
        /// </summary>
        public double MaxY
        {
            get { return Position.Y + Dimension.Y / 2; }
        }

        /// <summary>
        /// MinY
        /// </summary>
        public double MinY
        {
            get { return Position.Y - Dimension.Y / 2; }
        }
	}
}
