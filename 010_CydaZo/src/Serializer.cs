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
        Stream stream = File.Open( filename, FileMode.Create, FileAccess.Write, FileShare.ReadWrite );
        BinaryFormatter bFormatter = new BinaryFormatter();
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
        BinaryFormatter bFormatter = new BinaryFormatter();
        objectToSerialize = ( ObjectToSerialize )
            bFormatter.Deserialize( stream );
      }
      catch(Exception ex)
      {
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
