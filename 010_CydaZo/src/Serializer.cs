/*
 * Saves an ObjectToSerialize graph to a file with BinaryFormatter and loads it back. When saving,
 * each Preferences, ProjectInfo or Section in the graph is written as one byte array built from a
 * cSaveItems collection. When loading, that array is read back into cSaveItems and a new object is
 * built from it. Type names read from the file are resolved only through ProjectTypesBinder. Load
 * failures reach the caller as a null result plus the exception message.
 */
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
using System;

namespace CydaZo
{

  public class Serializer
  {
    public Serializer()
    {
    }

    public void SerializeObject(string filename,ObjectToSerialize objectToSerialize ) 
    {
        // FileMode.Create overwrites any existing file of that name.
        Stream stream = File.Open( filename, FileMode.Create, FileAccess.Write, FileShare.ReadWrite );
        BinaryFormatter bFormatter = new BinaryFormatter { SurrogateSelector = SaveItemsSurrogate.Selector() };
        bFormatter.Serialize( stream, objectToSerialize );
        stream.Close();
    }

    public  ObjectToSerialize DeSerializeObject( string filename, ref string txtCode )
    {
      ObjectToSerialize objectToSerialize = null;
      Stream stream = null;
      try
      {
        stream = File.Open( filename, FileMode.Open );
        // Only the load path sets the binder, because writing never resolves type names.
        BinaryFormatter bFormatter = new BinaryFormatter { SurrogateSelector = SaveItemsSurrogate.Selector(), Binder = new ProjectTypesBinder() };
        objectToSerialize = ( ObjectToSerialize )
            bFormatter.Deserialize( stream );
      }
      catch(Exception ex)
      {
        // On failure txtCode gets the message and null is returned; on success txtCode is left
        // unchanged.
        txtCode = ex.Message;
      }
     
      finally
      {
        if (stream != null)
            stream.Close();
      }

      return objectToSerialize;
    }
  }

  /// <summary>
  /// Binds only this program's own types, so a project file cannot make the formatter build any
  /// other type.
  /// </summary>
  class ProjectTypesBinder : SerializationBinder
  {
    public override Type BindToType(string assemblyName, string typeName)
    {
      // Only the assembly holding ObjectToSerialize is searched, and the assembly name recorded in
      // the stream must also match its simple name.
      Type type = typeof(ObjectToSerialize).Assembly.GetType(typeName);
      if (type == null || new System.Reflection.AssemblyName(assemblyName).Name != type.Assembly.GetName().Name)
        throw new SerializationException("A project file cannot hold " + typeName + ".");
      return type;
    }
  }

  /// <summary>
  /// Writes a Preferences, ProjectInfo or Section in the formatter's stream as its cSaveItems
  /// binary form, and reads it back through the class's cSaveItems constructor.
  /// </summary>
  class SaveItemsSurrogate : ISerializationSurrogate
  {
    public static SurrogateSelector Selector()
    {
      SurrogateSelector selector = new SurrogateSelector();
      // StreamingContextStates.All makes each surrogate apply in every streaming context.
      foreach (Type type in new[] { typeof(Preferences), typeof(ProjectInfo), typeof(Section) })
        selector.AddSurrogate(type, new StreamingContext(StreamingContextStates.All), new SaveItemsSurrogate());
      return selector;
    }

    public void GetObjectData(object obj, SerializationInfo info, StreamingContext context)
    {
      cSaveItems items = new cSaveItems();
      (obj as Preferences)?.SaveObjectData(items);
      (obj as ProjectInfo)?.SaveObjectData(items);
      (obj as Section)?.SaveObjectData(items);
      MemoryStream stream = new MemoryStream();
      // The 1 given to Save here must match the 1 given to Load in SetObjectData.
      items.Save(new BinaryWriter(stream), 1);
      info.AddValue("Items", stream.ToArray());
    }

    public object SetObjectData(object obj, SerializationInfo info, StreamingContext context, ISurrogateSelector selector)
    {
      cSaveItems items = new cSaveItems();
      items.Load(new BinaryReader(new MemoryStream((byte[])info.GetValue("Items", typeof(byte[])))), 1);
      // obj only supplies the type, and a new instance is returned instead, so each surrogate type
      // needs a public constructor taking cSaveItems.
      return Activator.CreateInstance(obj.GetType(), items);
    }
  }

  public class cSaveItem
  {
    public string Name { get; set; }
    public string Type { get; set; }
    public object Value { get; set; }

    public cSaveItem( string name, string type, object value )
    {
      Name = name;
      Type = type;
      Value = value;
    }
  }
}
