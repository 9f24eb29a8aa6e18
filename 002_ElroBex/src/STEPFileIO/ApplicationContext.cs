using System.ComponentModel;

namespace STEPFileIO
{
    [DisplayName("APPLICATION_CONTEXT")]
    public class ApplicationContext : StepEntity
    {
    }
}
