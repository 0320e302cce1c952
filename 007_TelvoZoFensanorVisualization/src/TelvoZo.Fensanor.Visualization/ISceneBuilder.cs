using devDept.Eyeshot;
using devDept.Eyeshot.Entities; 

namespace TelvoZo.Fensanor.Visualization
{
   /// <summary>
   /// Defines a generic 3D objects provider.
   /// </summary>
   public interface ISceneBuilder
   {
      #region Methods

      /// <summary>
      /// Builds and returns an eyeshot scene object.
      /// </summary>
      /// <returns>Returns a scene for the 3D model view controls.</returns>
      Scene GetScene();

      #endregion
   }
}
