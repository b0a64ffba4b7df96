// Stand-in for the fyiReporting engine: the file types a report is saved as.
namespace fyiReporting.RDL
{
    public enum OutputPresentationType
    {
        PDF,
        Excel,
        Word,
        TIF
    }
}
