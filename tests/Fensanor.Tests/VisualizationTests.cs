using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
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

		/// <summary>A position with one 3 m joint section (parts 250 mm thick, joint 20 mm) and a line load and a horizontal load.</summary>
		private static ProjectPosition Position(string type)
		{
			ProjectPosition position;
			switch (type)
			{
				case "SlabToSlab": position = new SlabToSlabPosition(); break;
				case "SlabToWall": position = new SlabToWallPosition { WallHeight = 3000, WallThickness = 300, JointPosition = 2500 }; break;
				case "SlabToGirder": position = new SlabToGirderPosition { GirderWidth = 400 }; break;
				case "WallToEndOfWall": position = new WallToEndOfWallPosition(); break;
				default: position = new WallToFaceOfWallPosition { WallLength = 3000, WallThickness = 300, JointPosition = 1500 }; break;
			}
			position.LoadType = LoadType.Design;
			foreach (var x in new[] { 0d, 3000d })
				position.ExpansionJoint.AddPathNode(new ExpansionJointPathNode { Position = new Point2d(x, 0), ThicknessConcreteElementLeft = 250, ThicknessConcreteElementRight = 250 });
			var section = position.ExpansionJoint.Sections[0];
			section.DowelConnection = new DowelConnection { ExpansionJointSection = section, ConcreteCoverTop = 30, ConcreteCoverBottom = 30, ConcreteCoverSide = 30 };
			section.DowelConnection.AddLoad(new UniformLineLoad { DesignLoad = 40000, StartPosition = 0, EndPosition = 3000 });
			section.DowelConnection.AddLoad(new HorizontalLoad { DesignLoad = 10000 });
			return position;
		}

		/// <summary>
		/// The design result as CalculationService.Calculate fills it (to be replaced by that call once 001 builds): per joint section a
		/// connection result whose selected element result holds the dowel positions, their loads and each side's reinforcement results.
		/// </summary>
		private static ProjectPosition Calculated(ProjectPosition position)
		{
			var design = new DesignResult();
			foreach (var section in position.ExpansionJoint.Sections)
			{
				var elementResult = new FensanorElementResult { Element = Repository.GetFensanorElement(1), State = ElementResultState.Ok };
				var loads = new EnLoadCombinationResult();
				foreach (var x in new[] { 500d, 1500d, 2500d })
					elementResult.AddPosition(new ElementPosition(x, 125, false));
				elementResult.AddPosition(new ElementPosition(1000, 125, true));
				foreach (var elementPosition in elementResult.Positions)
				{
					loads.AddElementPositionResult(elementPosition, new ElementPositionResult { VerticalLoad = 20000, HorizontalLoad = elementPosition.IsHorizontalLoadDowel ? 10000 : 0 });
					foreach (var kind in new[] { ReinforcementResultType.Normal, ReinforcementResultType.Shear })
					{
						elementResult.AddReinforcementResultLeft(elementPosition, Reinforcement(kind, section));
						elementResult.AddReinforcementResultRight(elementPosition, Reinforcement(kind, section));
					}
				}
				elementResult.AddLoadCombinationResult(loads);
				var connectionResult = new DowelConnectionResult { DowelConnection = section.DowelConnection, SelectedReinforcementResultType = ReinforcementResultType.Normal };
				connectionResult.AddElementResult(elementResult);
				connectionResult.SelectBestSolution();
				design.AddDowelConnectionResult(connectionResult);
			}
			position.DesignResult = design;
			return position;
		}

		private static ReinforcementResult Reinforcement(ReinforcementResultType kind, ExpansionJointSection section)
		{
			var result = new ReinforcementResult { ReinforcementResultType = kind };
			result.AddReinforcementDefinition(new ReinforcementDefinition { ReinforcementType = ReinforcementType.Suspended, Diameter = 10, Height = 190, Length = 400, NumberOfBars = 2, NumberOfLegs = 1, Spacing_0 = 100, Spacing_1 = double.NaN, Spacing_2 = double.NaN });
			result.AddReinforcementDefinition(new ReinforcementDefinition { ReinforcementType = ReinforcementType.Longitudinal, Diameter = 8, Length = section.Length - 60, NumberOfBars = 4, NumberOfLegs = 1, Spacing_0 = double.NaN, Spacing_1 = 150, Spacing_2 = double.NaN });
			if (kind == ReinforcementResultType.Shear)
			{
				result.AddReinforcementDefinition(new ReinforcementDefinition { ReinforcementType = ReinforcementType.Shear, Diameter = 8, Height = 190, Length = 300, NumberOfBars = 2, NumberOfLegs = 2, Spacing_0 = 100, Spacing_1 = 50, Spacing_2 = 50, Spacing_L = 50, Spacing_T = 100 });
				result.AddReinforcementDefinition(new ReinforcementDefinition { ReinforcementType = ReinforcementType.SuspendedShearReinforcement, Diameter = 10, Height = 190, Length = 400, NumberOfBars = 2, NumberOfLegs = 1, Spacing_0 = 100, Spacing_1 = 50, Spacing_2 = 50 });
			}
			return result;
		}

		private static IElementResult ElementResult(ProjectPosition position) => position.DesignResult.DowelConnectionResults.Single().SelectedElementResult;

		private static bool IsWall(ProjectPosition position) => position is WallToEndOfWallPosition || position is WallToFaceOfWallPosition;

		private static List<BlockReference> References(Scene scene, string blockName) =>
			scene.GetEntities().OfType<BlockReference>().Where(o => o.BlockName.Contains(blockName)).ToList();

		private static List<string> Dimensions(Scene scene) => scene.GetEntities().OfType<LinearDim>().Select(o => o.TextOverride).ToList();

		/// <summary>The box around the scene's entities, block references with their blocks, as the bitmap exporter takes it.</summary>
		private static (Point3D Min, Point3D Max) Box(Scene scene)
		{
			var model = new Model();
			foreach (var block in scene.GetBlocks())
				model.Blocks.AddOrReplace(block);
			model.Entities.AddRange(scene.GetEntities());
			model.Entities.UpdateBoundingBox();
			return (model.Entities.BoxMin, model.Entities.BoxMax);
		}

		[Theory]
		[MemberData(nameof(PositionTypes))]
		public void OverviewScenesHoldThePartsLoadsAndDowelsOfThePosition(string type)
		{
			var position = Calculated(Position(type));
			var director = new OverviewSceneDirector(position) { ConvertDimensionToString = Mm, ConvertForceToString = Kn, ShowDowelElementLoads = true };

			var scene = director.ConstructProjectPositionScene();
			Assert.Equal(2, scene.GetEntities().OfType<Joint>().Count());                       // the path nodes
			Assert.Equal(2, References(scene, "Load").Count);                                     // line load and horizontal load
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
			var (min, max) = Box(result);
			Assert.Equal(3000, IsWall(position) ? max.Z - min.Z : max.X - min.X, 6);
		}

		[Theory]
		[MemberData(nameof(PositionTypes))]
		public void JointSectionScenesHoldTheSectionDimensionsDowelsAndReinforcement(string type)
		{
			var position = Calculated(Position(type));
			var section = position.ExpansionJoint.Sections[0];
			var director = new JointSectionSceneDirector(position) { ConvertDimensionToString = Mm, ConvertForceToString = Kn };

			Assert.Equal(new[] { "3000 mm", "250 mm", "250 mm" }, Dimensions(director.ConstructLeftFrontViewScene(section)));

			// the spacings of the dowels along the joint, from edge to edge, and the dowels of the left part
			var positions = ElementResult(position).Positions.ToList();
			var along = new[] { 0d }.Concat(positions.Select(o => o.X).Distinct().OrderBy(o => o)).Concat(new[] { section.Length }).ToList();
			var spacings = director.ConstructDowelPositionsLeftScene(section);
			Assert.Equal(along.Skip(1).Select((x, i) => Mm(x - along[i])), Dimensions(spacings).Take(along.Count - 1));
			Assert.Equal(positions.Count(o => !IsWall(position) || !o.IsHorizontalLoadDowel), References(spacings, "STANDIN").Count);

			// the vertical-load dowels of both parts with their reinforcement, bars made from the reinforcement definitions
			var vertical = director.ConstructVerticalLoadDowelsScene(section);
			Assert.Equal(2 * positions.Count(o => !o.IsHorizontalLoadDowel), References(vertical, "STANDIN").Count);
			Assert.Equal(2, References(vertical, "SECTION-Reinforcement-V-Normal").Count);
			Assert.Contains(vertical.GetBlocks(), o => o.Name.StartsWith("BAR-Suspended") && o.Entities.OfType<Brep>().Any());

			var shear = director.ConstructVerticalLoadDowelsWithShearReinforcementScene(section);
			Assert.Equal(2, References(shear, "SECTION-Reinforcement-V-Shear").Count);
			Assert.Contains(shear.GetBlocks(), o => o.Name.StartsWith("BAR-Shear") && o.Entities.Count > 1);
		}

		[Theory]
		[MemberData(nameof(PositionTypes))]
		public void DowelPositionScenesHoldTheDowelItsReinforcementLabelsAndDimensions(string type)
		{
			var position = Calculated(Position(type));
			var section = position.ExpansionJoint.Sections[0];
			var dowel = ElementResult(position).Positions.First();
			var director = new DowelPositionSceneDirector(position) { ConvertDimensionToString = Mm, ConvertForceToString = Kn };

			var scene = director.ConstructDowelReinforcementScene(section, dowel);
			Assert.Equal(2, References(scene, $"ELEMENT ({dowel.X:F0} {dowel.Y:F0})ReinforcementNormal").Count);   // reinforcement of both parts at the dowel
			Assert.True(References(scene, "STANDIN").Count >= 2);                                                     // the dowel in both parts
			var definitions = ElementResult(position).GetReinforcementResultLeft(dowel, ReinforcementResultType.Normal).ReinforcementDefinitions.Count()
				+ ElementResult(position).GetReinforcementResultRight(dowel, ReinforcementResultType.Normal).ReinforcementDefinitions.Count();
			Assert.InRange(scene.GetLabels().Count, definitions, definitions + 2);                                   // a label per definition (and the parts')
			Assert.NotEmpty(scene.GetEntities().OfType<LinearDim>());

			var shear = director.ConstructDowelShearReinforcementScene(section, dowel);
			Assert.Equal(2, References(shear, "ReinforcementShear").Count);
			Assert.Contains(shear.GetBlocks(), o => o.Name == "BAR-Shear-ReinforcementShearLeft");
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
			var position = Calculated(Position("SlabToSlab"));
			var section = position.ExpansionJoint.Sections[0];
			var dowel = ElementResult(position).Positions.First();
			var exporter = new DxfExporter { ConvertDimensionToString = Mm, ConvertForceToString = Kn };
			var folder = Path.Combine(Path.GetTempPath(), "fensanor-dxf-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			var exports = new (string File, Action<string> Export, int Inserts, string Bars)[]
			{
				("positions.dxf", f => exporter.ExportDowelElementPositionsScene(position, f), 8, null),
				("reinforcement.dxf", f => exporter.ExportDowelReinforcementScene(position, section, dowel, f), 4, "BAR-Suspended-ReinforcementNormalLeft"),
				("shear.dxf", f => exporter.ExportDowelShearReinforcementScene(position, section, dowel, f), 4, "BAR-Shear-ReinforcementShearLeft"),
				("horizontal.dxf", f => exporter.ExportHorizontalLoadDowelsScene(position, section, f), 4, "BAR-Suspended-Reinforcement-H-Normal-Left"),
				("vertical.dxf", f => exporter.ExportVerticalLoadDowelsScene(position, section, f), 8, "BAR-Longitudinal-Reinforcement-V-Normal-Left"),
				("vertical-shear.dxf", f => exporter.ExportVerticalLoadDowelsWithShearReinforcementScene(position, section, f), 8, "BAR-Shear-Reinforcement-V-Shear-Right"),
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
				Assert.Equal(new[] { 500d, 500, 1500, 1500, 2500, 2500 }, dowels.Select(o => o.X).OrderBy(o => o));
				Assert.All(dowels, o => Assert.Equal(-125, o.Z));
				Assert.Equal(3, dowels.Count(o => o.Y > 9.99 && o.Y < 10));
			}
			finally
			{
				Directory.Delete(folder, true);
			}
		}

		[Fact]
		public void BitmapExportsBuildTheirScenesUpToTheWpfViewport()
		{
			var position = Calculated(Position("SlabToSlab"));
			var section = position.ExpansionJoint.Sections[0];
			var dowel = ElementResult(position).Positions.First();
			var exporter = new BitmapExporter { ConvertDimensionToString = Mm, ConvertForceToString = Kn, IsOptimizedForPrint = true, UseOrthographicProjection = true };

			Assert.Equal(new[] { "3000 mm", "250 mm", "250 mm" }, Dimensions(exporter.GetConcreteDimensionsScene(position, section, ExpansionJointSide.Left)));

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
