/*
 * Holds small data classes and a Settings helper that saves an object's public properties as a run
 * of binary-formatted values and reads them back in the same order. While reading, any value whose
 * type is not a primitive or a string is refused. GetAppPath returns the executable's folder with
 * a trailing backslash, which Lang joins with file names.
 */
using System;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using System.Reflection;

class ParentNode
{
    public Guid guid { get; set; }
}
public class SelectedItem
{
    public Guid guid { get; set; }
    public String teeth { get; set; }
    public Boolean UP { get; set; }
    public Boolean DN { get; set; }
};
public class DynamicAttachement
{
    public MemoryStream attachData { get; set; }
    public string attachFileName { get; set; }
}
public class Settings
{
    /// <summary>
    /// Returns false when the file is absent. Otherwise it assigns one deserialized value to each
    /// property in turn, so the class must expose the same properties in the same order as when the
    /// file was saved.
    /// </summary>
    public static Boolean ReadSettings(string ConfigFile, object Class)
    {
        if (!File.Exists(ConfigFile)) return false;
        using (Stream RdStream = File.Open(ConfigFile, FileMode.Open))
        {
            BinaryFormatter bformatter = new BinaryFormatter();
            bformatter.Binder = new PlainValues();
            foreach (PropertyInfo pi in Class.GetType().GetProperties())
            {
                pi.SetValue(Class, bformatter.Deserialize(RdStream), null);
            }
            RdStream.Close();
        }
        return true;
    }
    /// <summary>
    /// Writes one serialized value per public property, in the order the reader expects.
    /// </summary>
    public static void SaveSettings(string ConfigFile, object Class)
    {
        // Deleting first lets CreateNew succeed instead of failing on an existing file.
        if(File.Exists(ConfigFile))File.Delete(ConfigFile);
            using (Stream WriteStream = File.Open(ConfigFile, FileMode.CreateNew))
            {
                BinaryFormatter bformatter = new BinaryFormatter();
                foreach (PropertyInfo pi in Class.GetType().GetProperties())
                {
                    bformatter.Serialize(WriteStream, pi.GetValue(Class, null));
                }
                WriteStream.Close();
            }
        
    }
    /// <summary>The settings hold plain values only, so a file naming any other type is refused before it is built.</summary>
    class PlainValues : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            // A type that cannot be resolved counts as not allowed, so the stream stops before any
            // object of that type is built.
            if (type == null || !type.IsPrimitive && type != typeof(string))
                throw new SerializationException("Settings file holds a " + typeName);
            return type;
        }
    }
    /// <summary>
    /// Returns the executable's folder with exactly one trailing backslash. For example, an
    /// executable at C:\App\Prog.exe gives "C:\App\".
    /// </summary>
    public static String GetAppPath()
    {
            var exePath = Application.ExecutablePath;
            if (Path.GetDirectoryName(exePath).EndsWith(@"\"))
                return Path.GetDirectoryName(exePath);
            else
                return Path.GetDirectoryName(exePath) + @"\";
    }

}
