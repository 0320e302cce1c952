using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using TelvoZo.Fensanor.Calculation;
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Visualization;
using torronia.Toolkit.Geometry;
using Xunit;
using Point3D = devDept.Geometry.Point3D;

namespace Fensanor.Tests
{
	public class VisualizationTests
	{
		private static readonly FensanorRepository Repository = new FensanorRepository(
			Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Fensanor.mdb"), null);

		// the program hands its measure converter's functions to the directors and exporters; the tests hand their own
		private static string Mm(double value) => $"{value:F0} mm";

		private static string Kn(double value) => $"{value / 1000:F1} kN";

		public static IEnumerable<object[]> PositionTypes() =>
			new[] { "SlabToSlab", "SlabToWall", "SlabToGirder", "WallToEndOfWall", "WallToFaceOfWall" }.Select(o => new object[] { o });

		private static readonly Country Germany = Repository.GetAllCountries().Single(o => o.IsoCountryCode == "DE");

		/// <summary>A position with one 3 m joint section (parts 300 mm thick, joint 20 mm) under a line load and a horizontal load.</summary>
		private static ProjectPosition Position(string type)
		{
			ProjectPosition position;
			switch (type)
			{
				case "SlabToSlab": position = new SlabToSlabPosition(); break;
				case "SlabToWall": position = new SlabToWallPosition { WallHeight = 3000, WallThickness = 350, JointPosition = 1500 }; break;
				case "SlabToGirder": position = new SlabToGirderPosition { GirderWidth = 400 }; break;
				case "WallToEndOfWall": position = new WallToEndOfWallPosition(); break;
				default: position = new WallToFaceOfWallPosition { WallLength = 3000, WallThickness = 350, JointPosition = 1500 }; break;
			}
			position.ConcreteClassElementLeft = position.ConcreteClassElementRight = Germany.GetAvailableConcreteClasses().Skip(2).First();
			position.DesignWithConcreteProofs = true;
			position.LoadType = LoadType.Design;
			position.MaterialSafetyFactorConcrete = Germany.DefaultMaterialSafetyFactorConcrete;
			position.MaterialSafetyFactorReinforcement = Germany.DefaultMaterialSafetyFactorReinforcement;
			position.MaterialSafetyFactorSteel = Germany.DefaultMaterialSafetyFactorSteel;
			foreach (var x in new[] { 0d, 3000d })
				position.ExpansionJoint.AddPathNode(new ExpansionJointPathNode { Position = new Point2d(x, 0), ThicknessConcreteElementLeft = 300, ThicknessConcreteElementRight = 300 });
			var section = position.ExpansionJoint.Sections[0];
			section.Width = 20;
			section.DowelConnection = new DowelConnection { ExpansionJointSection = section, ConcreteCoverTop = 25, ConcreteCoverBottom = 25, ConcreteCoverSide = 30, ConstantDowelElementSpacingType = ConstantDowelElementSpacingType.SlabThicknessDependent, DowelElementRows = 1, MovementType = MovementType.Longitudinal };
			section.DowelConnection.AddLoad(new UniformLineLoad { DesignLoad = 30, StartPosition = 0, EndPosition = 3000 });
			section.DowelConnection.AddLoad(new HorizontalLoad { DesignLoad = 10000 });
			if (position is SlabToWallPosition slabToWall)
				foreach (var x in new[] { 0d, 3000d })
					slabToWall.AddSupport(new Support { Position = x });
			if (position is WallToFaceOfWallPosition wallToFace)
				foreach (var x in new[] { 0d, wallToFace.WallLength })
					wallToFace.AddSupport(new Support { Position = x });
			return position;
		}

		/// <summary>The position designed as the program designs it: CalculationService on the catalogue, its result set on the position.</summary>
		private static ProjectPosition Designed(string type, DowelSystemType dowelSystem = DowelSystemType.Fensanor)
		{
			var position = Position(type);
			position.DowelSystemType = dowelSystem;
			var service = new CalculationService(Repository) { Country = Germany, MaxAllowedUtilization = 100, ReductionFactorConcreteMaterial = Germany.ReductionFactorConcreteMaterial };
			position.DesignResult = service.Calculate(position);
			Assert.Equal(ElementResultState.Ok, ElementResult(position).State);
			return position;
		}

		private static IElementResult ElementResult(ProjectPosition position) => position.DesignResult.DowelConnectionResults.Single().SelectedElementResult;

		private static ReinforcementResult Left(ProjectPosition position, ElementPosition dowel, ReinforcementResultType kind) => ElementResult(position).GetReinforcementResultLeft(dowel, kind);

		private static ReinforcementResult Right(ProjectPosition position, ElementPosition dowel, ReinforcementResultType kind) => ElementResult(position).GetReinforcementResultRight(dowel, kind);

		/// <summary>The names of the bar blocks a scene holds for the reinforcement results: "BAR-" type and the builder's suffix for the side.</summary>
		private static IEnumerable<string> Bars(params (ReinforcementResult Result, string Suffix)[] sides) =>
			sides.Where(o => o.Result != null).SelectMany(o => o.Result.ReinforcementDefinitions.Select(d => $"BAR-{d.ReinforcementType}-{o.Suffix}")).Distinct().OrderBy(o => o);

		private static IEnumerable<string> BarBlocks(Scene scene) => scene.GetBlocks().Where(o => o.Name.StartsWith("BAR-")).Select(o => o.Name).OrderBy(o => o);

		private static bool IsWall(ProjectPosition position) => position is WallToEndOfWallPosition || position is WallToFaceOfWallPosition;

		private static List<BlockReference> References(Scene scene, string blockName) =>
			scene.GetEntities().OfType<BlockReference>().Where(o => o.BlockName.Contains(blockName)).ToList();

		private static List<string> Dimensions(Scene scene) => scene.GetEntities().OfType<LinearDim>().Select(o => o.TextOverride).ToList();

		/// <summary>The box around an entity of the scene (a block reference with its block), as the bitmap exporter takes it.</summary>
		private static (Point3D Min, Point3D Max) Box(Scene scene, Entity entity)
		{
			var model = new Model();
			foreach (var block in scene.GetBlocks())
				model.Blocks.AddOrReplace(block);
			model.Entities.Add(entity);
			model.Entities.UpdateBoundingBox();
			return (model.Entities.BoxMin, model.Entities.BoxMax);
		}

		[Theory]
		[MemberData(nameof(PositionTypes))]
		public void OverviewScenesHoldThePartsLoadsAndDowelsOfThePosition(string type)
		{
			var position = Designed(type);
			var section = position.ExpansionJoint.Sections[0];
			var director = new OverviewSceneDirector(position) { ConvertDimensionToString = Mm, ConvertForceToString = Kn, ShowDowelElementLoads = true };

			var scene = director.ConstructProjectPositionScene();
			Assert.Equal(2, scene.GetEntities().OfType<Joint>().Count());                       // the path nodes
			Assert.Equal(section.DowelConnection.Loads.Count, References(scene, "Load").Count);  // line load and horizontal load
			Assert.Equal(2, scene.GetLabels().Count);                                             // parts "1" and "2"
			Assert.True(scene.GetMaterials().Contains("LeftConcrete") && scene.GetMaterials().Contains("RightConcrete"));

			// the dowels of both sides (walls draw no horizontal-load dowels), each load label at its dowel
			var result = director.ConstructResultScene();
			var positions = ElementResult(position).Positions.ToList();
			Assert.Equal(2 * positions.Count(o => !IsWall(position) || !o.IsHorizontalLoadDowel), References(result, "STANDIN").Count);
			foreach (var p in positions)
			{
				var at = IsWall(position) ? new Point3D(p.Y, 10, p.X) : new Point3D(p.X, 10, -p.Y);
				Assert.Contains(result.GetLabels(), o => o.AnchorPoint.DistanceTo(at) < 0.01);
			}

			// the parts run along the joint section: along X, or up Z for walls
			Assert.Contains(result.GetEntities().OfType<Mesh>(), o =>
			{
				var (min, max) = Box(result, o);
				return Math.Abs((IsWall(position) ? max.Z - min.Z : max.X - min.X) - section.Length) < 1e-6;
			});
		}

		[Theory]
		[MemberData(nameof(PositionTypes))]
		public void JointSectionScenesHoldTheSectionDimensionsDowelsAndReinforcement(string type)
		{
			var position = Designed(type);
			var section = position.ExpansionJoint.Sections[0];
			var director = new JointSectionSceneDirector(position) { ConvertDimensionToString = Mm, ConvertForceToString = Kn };

			Assert.Equal(new[] { Mm(section.Length), Mm(section.MinConcreteThicknessLeft), Mm(section.MinConcreteThicknessRight) }, Dimensions(director.ConstructLeftFrontViewScene(section)));

			// the spacings of the dowels along the joint, from edge to edge, and the dowels of the left part
			var positions = ElementResult(position).Positions.ToList();
			var along = new[] { 0d }.Concat(positions.Select(o => o.X).Distinct().OrderBy(o => o)).Concat(new[] { section.Length }).ToList();
			var spacings = director.ConstructDowelPositionsLeftScene(section);
			Assert.Equal(along.Skip(1).Select((x, i) => Mm(x - along[i])), Dimensions(spacings).Take(along.Count - 1));
			Assert.Equal(positions.Count(o => !IsWall(position) || !o.IsHorizontalLoadDowel), References(spacings, "STANDIN").Count);

			// the vertical-load dowels of both parts with their reinforcement: the joint's left side shows the right part's results,
			// a bar block for each reinforcement definition, built from it
			var dowel = positions.First(o => !o.IsHorizontalLoadDowel);
			var vertical = director.ConstructVerticalLoadDowelsScene(section);
			Assert.Equal(2 * positions.Count(o => !o.IsHorizontalLoadDowel), References(vertical, "STANDIN").Count);
			Assert.Equal(2, References(vertical, "SECTION-Reinforcement-V-Normal").Count);
			Assert.Equal(Bars((Right(position, dowel, ReinforcementResultType.Normal), "Reinforcement-V-Normal-Left"), (Left(position, dowel, ReinforcementResultType.Normal), "Reinforcement-V-Normal-Right")), BarBlocks(vertical));
			Assert.All(vertical.GetBlocks().Where(o => o.Name.StartsWith("BAR-")), o => Assert.NotEmpty(o.Entities));

			var shear = director.ConstructVerticalLoadDowelsWithShearReinforcementScene(section);
			Assert.Equal(2, References(shear, "SECTION-Reinforcement-V-Shear").Count);
			Assert.Equal(Bars((Right(position, dowel, ReinforcementResultType.Shear), "Reinforcement-V-Shear-Left"), (Left(position, dowel, ReinforcementResultType.Shear), "Reinforcement-V-Shear-Right")), BarBlocks(shear));
			Assert.All(shear.GetBlocks().Where(o => o.Name.StartsWith("BAR-")), o => Assert.NotEmpty(o.Entities));
		}

		[Theory]
		[MemberData(nameof(PositionTypes))]
		public void DowelPositionScenesHoldTheDowelItsReinforcementLabelsAndDimensions(string type)
		{
			var position = Designed(type);
			var section = position.ExpansionJoint.Sections[0];
			var director = new DowelPositionSceneDirector(position) { ConvertDimensionToString = Mm, ConvertForceToString = Kn };

			// a dowel of each kind with the reinforcement of both parts at it, normal and shear (where the parts have shear results)
			foreach (var dowel in ElementResult(position).Positions.GroupBy(o => o.IsHorizontalLoadDowel).Select(o => o.First()))
				foreach (var kind in new[] { ReinforcementResultType.Normal, ReinforcementResultType.Shear })
				{
					var scene = kind == ReinforcementResultType.Normal ? director.ConstructDowelReinforcementScene(section, dowel) : director.ConstructDowelShearReinforcementScene(section, dowel);
					var results = new[] { Left(position, dowel, kind), Right(position, dowel, kind) }.Where(o => o != null).ToList();
					Assert.Equal(results.Count, References(scene, $"ELEMENT ({dowel.X:F0} {dowel.Y:F0})Reinforcement{kind}").Count);
					Assert.Equal(Bars((Left(position, dowel, kind), $"Reinforcement{kind}Left"), (Right(position, dowel, kind), $"Reinforcement{kind}Right")), BarBlocks(scene));
					Assert.True(References(scene, "STANDIN").Count >= 2);                                                 // the dowel in both parts
					var definitions = results.Sum(o => o.ReinforcementDefinitions.Count());
					Assert.InRange(scene.GetLabels().Count, definitions, definitions + 2);                               // a label per definition (and the parts')
					Assert.Equal(results.Count > 0, scene.GetEntities().OfType<LinearDim>().Any());                      // its dimensions
				}
		}

		[Theory]
		[InlineData(DowelSystemType.Sollabex)]
		[InlineData(DowelSystemType.SollabexLight)]
		public void SollabexAtAWallFaceIsDrawnWithoutTheStirrupItsAcousticBoxSideDoesNotGet(DowelSystemType dowelSystem)
		{
			var position = Designed("WallToFaceOfWall", dowelSystem);
			var section = position.ExpansionJoint.Sections[0];
			var dowel = ElementResult(position).Positions.First();
			Assert.DoesNotContain(Right(position, dowel, ReinforcementResultType.Normal).ReinforcementDefinitions, o => o.ReinforcementType == ReinforcementType.SuspendedLocal);

			// the dowel's scene with its anchorage lengths, and the report's side view of it up to the viewport
			var scene = new DowelPositionSceneDirector(position) { ConvertDimensionToString = Mm, ConvertForceToString = Kn }.ConstructDowelReinforcementScene(section, dowel);
			Assert.True(References(scene, "STANDIN").Count >= 2);
			var error = Record.Exception(() => new BitmapExporter { ConvertDimensionToString = Mm, ConvertForceToString = Kn }.ExportDowelReinforcementScene(position, section, ElementResult(position), dowel, true));
			Assert.IsType<TypeLoadException>(error);
		}

		[Fact]
		public void AnUncalculatedPositionShowsItsPartsWithoutDowels()
		{
			var position = Position("SlabToSlab");
			var scene = new OverviewSceneDirector(position) { ConvertDimensionToString = Mm, ConvertForceToString = Kn }.ConstructResultScene();

			Assert.Empty(scene.GetEntities().OfType<BlockReference>());
			Assert.Equal(2, scene.GetLabels().Count);
		}

		/// <summary>The group code pairs of a DXF file by section and entity (blocks by name, entities under "ENTITIES").</summary>
		private static List<(string Owner, string Type, Dictionary<int, string> Values)> ReadDxf(string fileName)
		{
			var lines = File.ReadAllLines(fileName);
			var result = new List<(string, string, Dictionary<int, string>)>();
			string section = null, owner = null;
			for (int i = 0; i + 1 < lines.Length; i += 2)
			{
				int code = int.Parse(lines[i].Trim());
				string value = lines[i + 1];
				if (code == 2 && lines[i - 2].Trim() == "0" && lines[i - 1] == "SECTION")
					section = owner = value;
				else if (code == 2 && result.Count > 0 && result[result.Count - 1].Item2 == "BLOCK" && !result[result.Count - 1].Item3.ContainsKey(2))
					result[result.Count - 1].Item3[2] = owner = value;
				else if (code == 0)
				{
					if (value == "ENDBLK")
						owner = section;
					result.Add((owner, value, new Dictionary<int, string>()));
				}
				else if (result.Count > 0 && !result[result.Count - 1].Item3.ContainsKey(code))
					result[result.Count - 1].Item3[code] = value;
			}
			return result;
		}

		[Fact]
		public void DxfExportsWriteTheScenesOfACalculatedPosition()
		{
			var position = Designed("SlabToSlab");
			var section = position.ExpansionJoint.Sections[0];
			var positions = ElementResult(position).Positions.ToList();
			var vertical = positions.Where(o => !o.IsHorizontalLoadDowel).ToList();
			var dowel = vertical.First();
			var horizontal = positions.First(o => o.IsHorizontalLoadDowel);
			string Bar(ReinforcementResult result, string suffix) => $"BAR-{result.ReinforcementDefinitions.First().ReinforcementType}-{suffix}";
			var exporter = new DxfExporter { ConvertDimensionToString = Mm, ConvertForceToString = Kn };
			var folder = Path.Combine(Path.GetTempPath(), "fensanor-dxf-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			// the dowels of both parts (and the reinforcement block of each part), a bar block of a definition drawn in each
			var exports = new (string File, Action<string> Export, int Inserts, string Bars)[]
			{
				("positions.dxf", f => exporter.ExportDowelElementPositionsScene(position, f), 2 * positions.Count, null),
				("reinforcement.dxf", f => exporter.ExportDowelReinforcementScene(position, section, dowel, f), 4, Bar(Left(position, dowel, ReinforcementResultType.Normal), "ReinforcementNormalLeft")),
				("shear.dxf", f => exporter.ExportDowelShearReinforcementScene(position, section, dowel, f), 4, Bar(Left(position, dowel, ReinforcementResultType.Shear), "ReinforcementShearLeft")),
				("horizontal.dxf", f => exporter.ExportHorizontalLoadDowelsScene(position, section, f), 2 * (positions.Count - vertical.Count) + 2, Bar(Right(position, horizontal, ReinforcementResultType.Normal), "Reinforcement-H-Normal-Left")),
				("vertical.dxf", f => exporter.ExportVerticalLoadDowelsScene(position, section, f), 2 * vertical.Count + 2, Bar(Right(position, dowel, ReinforcementResultType.Normal), "Reinforcement-V-Normal-Left")),
				("vertical-shear.dxf", f => exporter.ExportVerticalLoadDowelsWithShearReinforcementScene(position, section, f), 2 * vertical.Count + 2, Bar(Left(position, dowel, ReinforcementResultType.Shear), "Reinforcement-V-Shear-Right")),
			};
			try
			{
				foreach (var export in exports)
				{
					var file = Path.Combine(folder, export.File);
					export.Export(file);
					var dxf = ReadDxf(file);
					Assert.Equal("EOF", dxf.Last().Type);
					var blocks = dxf.Where(o => o.Type == "BLOCK").Select(o => o.Values[2]).ToList();
					var inserts = dxf.Where(o => o.Owner == "ENTITIES" && o.Type == "INSERT").ToList();
					Assert.Equal(export.Inserts, inserts.Count);
					Assert.All(dxf.Where(o => o.Type == "INSERT"), o => Assert.Contains(o.Values[2], blocks));   // every insert names a block written
					Assert.Contains(dxf, o => o.Owner == "ENTITIES" && o.Type == "3DFACE");                      // the concrete parts
					if (export.Bars != null)
						Assert.Contains(dxf, o => o.Owner == export.Bars && o.Type == "3DFACE");
				}

				// the vertical-load dowels of both sides at their places along the joint, at their depth, on either face of the joint
				var dowels = ReadDxf(Path.Combine(folder, "positions.dxf")).Where(o => o.Owner == "ENTITIES" && o.Type == "INSERT" && !o.Values.ContainsKey(210))
					.Select(o => (X: double.Parse(o.Values[10], System.Globalization.CultureInfo.InvariantCulture), Y: double.Parse(o.Values[20], System.Globalization.CultureInfo.InvariantCulture), Z: double.Parse(o.Values[30], System.Globalization.CultureInfo.InvariantCulture))).ToList();
				Assert.Equal(vertical.SelectMany(o => new[] { (o.X, -o.Y), (o.X, -o.Y) }).OrderBy(o => o), dowels.Select(o => (o.X, o.Z)).OrderBy(o => o));
				Assert.Equal(vertical.Count, dowels.Count(o => o.Y > 9.99 && o.Y < 10));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void BitmapExportsBuildTheirScenesUpToTheWpfViewport()
		{
			var position = Designed("SlabToSlab");
			var section = position.ExpansionJoint.Sections[0];
			var dowel = ElementResult(position).Positions.First();
			var exporter = new BitmapExporter { ConvertDimensionToString = Mm, ConvertForceToString = Kn, IsOptimizedForPrint = true, UseOrthographicProjection = true };

			Assert.Equal(new[] { Mm(section.Length), Mm(section.MinConcreteThicknessLeft), Mm(section.MinConcreteThicknessRight) }, Dimensions(exporter.GetConcreteDimensionsScene(position, section, ExpansionJointSide.Left)));

			// every export builds its scene, then renders it on the shared Eyeshot viewport, which needs WPF: on Mono it stops there
			var exports = new Func<byte[]>[]
			{
				() => exporter.ExportExpansionJointGeometryScene(position, section),
				() => exporter.ExportConcreteDimensionsScene(position, section),
				() => exporter.ExportExpansionJointLoadsScene(position, section),
				() => exporter.ExportDowelElementPositionsScene(position, section, ElementResult(position)),
				() => exporter.ExportDowelReinforcementScene(position, section, ElementResult(position), dowel, false),
				() => exporter.ExportDowelReinforcementScene(position, section, ElementResult(position), dowel, ExpansionJointSide.Right, true),
				() => exporter.ExportDowelShearReinforcementScene(position, section, ElementResult(position), dowel, true),
				() => exporter.ExportDowelShearReinforcementScene(position, section, ElementResult(position), dowel, ExpansionJointSide.Left, false),
			};
			foreach (var export in exports)
			{
				var error = Record.Exception(() => export());
				Assert.IsType<TypeLoadException>(error);
				Assert.Contains("PresentationCore", error.Message);
			}
		}
	}
}
