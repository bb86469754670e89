/*
 * Contract exposing one read-only XRefName string; implementers need supply only a getter.
 */
namespace devDept.Eyeshot {
    public interface IDataEx {
        string XRefName {
            get;
        }

    }
}
