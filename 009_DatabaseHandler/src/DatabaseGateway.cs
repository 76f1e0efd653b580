using System.IO;
using System.Reflection;

internal sealed partial class DatabaseGateway
{
    #region Fields

    /// <summary>
    /// The trailing separator lets a file name be appended directly, as in folder plus
    /// "database.db3".
    /// </summary>
    private readonly string _executablePath = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + Path.DirectorySeparatorChar;

    #endregion Fields
}
