/*
 * Saving hands an empty cSaveItems collection to the object's SaveObjectData and writes whatever
 * it then holds as a binary file. Loading reads such a file into a fresh collection and passes it
 * to LoadObjectData.
 */
using System.Windows.Forms;


namespace CydaZo
{
    public class P1_Serializer
    {
        //Constructor
        public P1_Serializer()
        {

        }
        //Save function
        public bool SerializeObject(string filename, P1_ObjectToSerialize objectToSerialize)
        {
            cSaveItems saveItems = new cSaveItems();
            objectToSerialize.SaveObjectData(saveItems);
            return saveItems.SaveBinaryFile(filename);
        }
        //Load function
        public bool DeSerializeObject(string filename, P1_ObjectToSerialize objectToSerialize)
        {
            if ((objectToSerialize == null)) return false;
            cSaveItems saveItems = new cSaveItems();
            // A failed read returns false before LoadObjectData runs, so the object only ever
            // receives a collection that was read in full.
            if (!saveItems.LoadBinaryFile(filename)) return false;
            objectToSerialize.LoadObjectData(saveItems);
            return true;
        }

    }
}
