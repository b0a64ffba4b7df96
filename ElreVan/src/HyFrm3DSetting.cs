namespace ElreVan
{
    /// <summary>
    /// Geometry nearer than 1 or farther than 1,000,000 units from the camera is clipped.
    /// </summary>
    public class HyFrm3DSetting
    {
        public const float CAM_NEAR = 1.0F;                          // 카메라가 근거리 절단면
        public const float CAM_FAR = 1000000.0F;                      // 카메라가 원거리 절단면
    }
}
