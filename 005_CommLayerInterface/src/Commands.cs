/*
 * Holds a command DataTable with its own LightControl and ControlDevice; the parameterless
 * constructor passes a new empty DataTable to the other constructor.
 */
using System.Data;

namespace CommLayerInterface
{
    public class Commands // command container + ect
    {
        public DataTable CommandsTable { get; set; }
        public LightControl LightControl { get; set; }
        public ControlDevice ControlDevice { get; set; }

       public Commands() : this(new DataTable())
       {
       }

       public Commands(DataTable commands)
        {
            LightControl = new LightControl();            
            CommandsTable = commands;
            ControlDevice = new ControlDevice();
        }
    }
}
