/*
 * Base for extrudes that change the previous feature's body instead of making a new one.
 * ExecuteInternal accepts only T = Brep and calls the subclass's Brep operation on the previous
 * body; on success it passes that same object on as Result.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;

namespace devDept.CustomControls {
    public abstract class ExtrudeBoolean<T>: 
        Extrude<T> where T: Entity {

        public ExtrudeBoolean() : base() { }

        public ExtrudeBoolean(FeatureBase previous, SketchEntity sketchEntity, Interval amount, bool preprocessAmount = false) : base(sketchEntity, amount, preprocessAmount) {
            // Links the feature to the one whose body it will modify.
            this.prevFeature = previous;
        }
        public ExtrudeBoolean(FeatureBase previous, SketchEntity sketchEntity, double amount, bool preprocessAmount = false) : base(sketchEntity, amount, preprocessAmount) {
            this.prevFeature = previous;
        }

        protected override bool ExecuteInternal(T previousResult) {
            // Mesh results are refused before any operation is attempted.
            if (typeof(T) != typeof(Brep))
                return false;

            if (!ExtrusionMethod(previousResult))
                return false;

            this.Result = previousResult;
            return true;

        }

        protected abstract bool ExtrusionMethod(T parentBody);

    }
}
