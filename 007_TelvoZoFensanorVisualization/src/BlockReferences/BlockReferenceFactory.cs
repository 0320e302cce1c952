/*
 * Keeps a block name together with the block collection that holds it. It creates references to
 * that block, either at the origin taking the layer colour or at a given transformation with their
 * own colour.
 */
using devDept.Eyeshot.Entities;
using Point3D = devDept.Geometry.Point3D;
using devDept.Eyeshot;


namespace BlockReferences {

class BlockReferenceFactory {
private devDept.Eyeshot.BlockKeyedCollection blocks;
private string blockName;

public BlockReferenceFactory(string a, devDept.Eyeshot.BlockKeyedCollection b) {
	SetBlockName(a);
	SetBlocks(b);
}

public devDept.Eyeshot.BlockKeyedCollection GetBlocks() {
	return blocks;
}

private void SetBlocks(devDept.Eyeshot.BlockKeyedCollection a) {
	blocks = a;
}

public devDept.Eyeshot.Block GetCurrentBlock() {
	// Looks the block up by the stored name through the collection's keyed indexer, so the result
	// depends on the collection holding that name.
	return ((EyeshotKeyedCollection<devDept.Eyeshot.Block>)GetBlocks())[GetBlockName()];
}

public string GetBlockName() {
	return blockName;
}

private void SetBlockName(string a) {
	blockName = a;
}

public devDept.Eyeshot.Entities.BlockReference CreateAtOrigin() {
	// The reference sits at the origin with rotation 0 and takes its colour from its layer.
	devDept.Eyeshot.Entities.BlockReference a = new devDept.Eyeshot.Entities.BlockReference(Point3D.Origin, GetBlockName(), 0);
	a.ColorMethod = colorMethodType.byLayer;
	return a;
}

public devDept.Eyeshot.Entities.BlockReference CreateWithTransform(
	devDept.Geometry.Transformation a, System.Drawing.Color b) {
	devDept.Eyeshot.Entities.BlockReference o = new devDept.Eyeshot.Entities.BlockReference(a, GetBlockName());
	o.Color = b;
	// byEntity makes the colour b passed in take effect instead of the layer colour.
	o.ColorMethod = colorMethodType.byEntity;
	return o;
}
}

} // namespace BlockReferences
