/*
 * Parameterless event callbacks for the 3D engine, plus a two-value async render flag.
 */
namespace Ralrabex.Engine3D
{
    public delegate void ContentChangedEvent();

    public enum HyAsyncRenderEventFlag
    {
        RenderFlag_None = 0,
        RenderFlag_Raft = 1,
    }

    public delegate void ModelDeselect();

    public delegate void MouseClickEvent();
}
