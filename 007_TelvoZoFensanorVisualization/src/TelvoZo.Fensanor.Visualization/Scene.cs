using System.Collections.Generic;
using devDept;
using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;

namespace TelvoZo.Fensanor.Visualization
{
    ///<summary>Die Scene vereinfacht das Handling von Blöcken und Entities.</summary>
    public class Scene
    {
        #region Properties.

        ///<summary>Die Blöcke.</summary>
        private BlockKeyedCollection blocks;
        ///<summary>Die Entities.</summary>
        private List<Entity> entities;
        ///<summary>Die Labels.</summary>
        private List<devDept.Eyeshot.Labels.Label> labels;
        ///<summary>Die Layers.</summary>
        private LayerKeyedCollection layers;
        ///<summary>Die Materialien.</summary>
        private MaterialKeyedCollection materials;
        ///<summary>Die TextStyles.</summary>
        private TextStyleKeyedCollection textStyles;

        #endregion Properties.

        #region Construction.

        /// <summary>
        /// Konstruiert eine Scene.
        /// </summary>
        public Scene()
        {
            //Initialisierung der Collections.
            blocks = new BlockKeyedCollection();
            // Every collection is created here and never reassigned, so the getters never return
            // null.
            entities = new List<Entity>();
            labels = new List<devDept.Eyeshot.Labels.Label>();
            layers = new LayerKeyedCollection();
            materials = new MaterialKeyedCollection();
            textStyles = new TextStyleKeyedCollection();
        }

        #endregion

        #region Blöcke und Entities.

        /// <summary>
        /// Hinzuf¸gen eines Blocks.  
        /// </summary>
        /// <param name="block"></param>
        /// <remarks>Der Block ersetzt einen evtl. schon vorhandenen Block gleichen Namens.</remarks>
        public void AddBlock(Block block)
        {
            // AddOrReplace means the last block added under a given name wins, and the earlier one
            // is dropped from the scene.
            blocks.AddOrReplace(block);
        }

        /// <summary>
        /// Hinzuf¸gen eines Objekts. Dieses kann eine Line, Polyline, etc. sein.
        /// </summary>
        /// <param name="entity"></param>
        public void AddEntity(Entity entity)
        {
            // No check for null or duplicates; adding the same entity twice stores it twice.
            entities.Add(entity);
        }

        /// <summary>
        /// Hinzuf¸gen eines Labels.
        /// </summary>
        /// <param name="label"></param>
        public void AddLabel(devDept.Eyeshot.Labels.Label label)
        {
            // No check for null or duplicates, as for entities.
            labels.Add(label);
        }

        #endregion Blöcke und Entities.

        #region Layer, Materialien und TextStyles.

        /// <summary>
        /// Hinzuf¸gen eines Layers.
        /// </summary>
        /// <param name="layer"></param>
        public void AddLayer(Layer layer)
        {
            // Plain Add, unlike AddOrReplace in AddBlock, so a layer already stored under the same
            // name is not replaced by this call.
            layers.Add(layer);
        }

        /// <summary>
        /// Hinzuf¸gen eines Materials. 
        /// </summary>
        /// <param name="material"></param>
        public void AddMaterial(devDept.Graphics.Material material)
        {
            // Plain Add as for layers; an existing material of the same name is not replaced.
            materials.Add(material);
        }

        /// <summary>
        /// Hinzuf¸gen eines TextStyle.
        /// </summary>
        /// <param name="textStyle"></param>
        public void AddTextStyle(TextStyle textStyle)
        {
            // Plain Add as for layers; an existing text style of the same name is not replaced.
            textStyles.Add(textStyle);
        }

        #endregion Layer, Materialien und TextStyles.

        #region Gettermethoden für die Collections.

        /// <summary>
        /// Rückgabe der BlockKeyedCollection.
        /// </summary>
        /// <returns>Die Liste der Blöcke.</returns>
        public BlockKeyedCollection GetBlocks()
        {
            // Returns the live collection, not a copy, so changes made through it alter this scene
            // directly.
            return blocks;
        }

        /// <summary>
        /// Rückgabe der Entities.
        /// </summary>
        /// <returns>Die Liste der Entities.</returns>
        public System.Collections.Generic.IList<Entity> GetEntities()
        {
            // The list itself is returned, so callers can add or remove entities without going
            // through AddEntity.
            return entities;
        }

        /// <summary>
        /// Rückgabe der Labels.
        /// </summary>
        /// <returns>Die Liste der Labels.</returns>
        public System.Collections.Generic.IList<devDept.Eyeshot.Labels.Label> GetLabels()
        {
            return labels;
        }

        /// <summary>
        /// Rückgabe der LayerKeyedCollection.
        /// </summary>
        /// <returns>Die Liste der Layer.</returns>
        public LayerKeyedCollection GetLayers()
        {
            return layers;
        }

        ///<summary>Rückgabe der MaterialKeyedCollection.</summary>
        ///<returns>Die Liste der Materialien.</returns>
        public MaterialKeyedCollection GetMaterials()
        {
            return materials;
        }

        /// <summary>
        /// Rückgabe der TextStyleKeyedCollection.
        /// </summary>
        /// <returns>Die Liste der TextStyles.</returns>
        public TextStyleKeyedCollection GetTextStyles()
        {
            return textStyles;
        }

        #endregion Gettermethoden für die Collections.
    }
}
