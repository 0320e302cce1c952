using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using DowelProofReports;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels;
using torronia.Toolkit.Localization;
using Xunit;

namespace Fensanor.Tests
{
	// The data of the long report as FensanorReportManager builds it: DowelProofRowBuilder.BuildReport over a project of
	// calculated positions (designed as DesignTests does), with a localizer and the program's measure converter.
	public class ReportDataTests
	{
		// the program's localization database in the report language MainViewModel starts with (en-GB): a key the
		// reports need and the database lacks ends the report data with a null reference or leaves its <<key>> in the report
		internal static readonly NlcLocalizationProvider Localization = new NlcLocalizationProvider(
			Path.Combine(Path.GetDirectoryName(typeof(MainViewModel).Assembly.Location), "Fensanor.nlc")) { CurrentCulture = new CultureInfo(2057) };

		internal static string Text(string key) => (string)Localization.Localize(key);

		// the builder as the report manager creates it; the bitmaps of three of its tables need WPF (PresentationCore),
		// which does not run on Mono: there each export stops at the viewport (see VisualizationTests), the rest runs
		internal sealed class ReportData : DowelProofRowBuilder
		{
			protected override void FillJointSectionDowelRows(DataTable e, FensanorProject o, ICollection<ProjectPosition> t) => UpToTheViewport(() => base.FillJointSectionDowelRows(e, o, t));
			protected override void FillGeometryRows(DataTable table, FensanorProject project, IEnumerable<ProjectPosition> selectedPositions) => UpToTheViewport(() => base.FillGeometryRows(table, project, selectedPositions));
			protected override void FillPictureRows(DataTable source, FensanorProject project, IEnumerable<ProjectPosition> visiblePositions, DataTable jointSections) => UpToTheViewport(() => base.FillPictureRows(source, project, visiblePositions, jointSections));

			public DataTable PointLoads(FensanorProject project) => BuildPointLoadTable(project, project.Positions);

			private static void UpToTheViewport(Action fill)
			{
				try { fill(); }
				catch (TypeLoadException error) when (error.Message.Contains("PresentationCore")) { }
			}
		}

		private static readonly MeasureConverter converter = new MeasureConverter();

		private static DataSet Build(ProjectPosition position, string isoCode)
		{
			position.DesignResult = DesignTests.Service(isoCode).Calculate(position);
			var project = new FensanorProjectFactory(DesignTests.Repository).CreateProject(DesignTests.Country(isoCode), new CompanyData(), "Report", "1", position);
			var builder = new ReportData
			{
				Localizer = new LocalizationService { LocalizationProvider = Localization, FallbackCulture = new CultureInfo("en-GB") },
				MeasureConverter = converter
			};
			return builder.BuildReport(project, project.Positions.ToList(), true);
		}

		private static ProjectPosition Position(string kind, string isoCode, DowelSystemType dowelSystem)
		{
			switch (kind)
			{
				case "SlabToSlab":
					return DesignTests.Position(new SlabToSlabPosition(), isoCode, dowelSystem, 5);
				case "SlabToGirder":
					return DesignTests.Position(new SlabToGirderPosition { GirderWidth = 400 }, isoCode, dowelSystem, 10);
				default:
					var wall = DesignTests.Position(kind == "WallToEndOfWall" ? new WallToEndOfWallPosition() : (ProjectPosition)new WallToFaceOfWallPosition { WallLength = 5000, WallThickness = 350, JointPosition = 2500 }, isoCode, dowelSystem, 0, 300);
					(wall as WallToFaceOfWallPosition)?.AddSupport(new Support { Position = 0 });
					(wall as WallToFaceOfWallPosition)?.AddSupport(new Support { Position = 5000 });
					wall.ExpansionJoint.Sections[0].DowelConnection.ConstantDowelElementSpacingType = ConstantDowelElementSpacingType.SlabThicknessDependent;
					wall.ExpansionJoint.Sections[0].DowelConnection.AddLoad(new HorizontalLoad { DesignLoad = 10000 });
					return wall;
			}
		}

		private static string State(Proof proof) => Text(proof.ProofState == ProofState.Ok ? "Report.ProofProvided" : "Report.ProofNotProvided");

		[Theory]
		[InlineData("SlabToSlab", "DE", DowelSystemType.Fensanor, "ConcreteLongReinfProof", "Report.ConcreteLongReinfProof", "ConcreteLongReinf")]
		[InlineData("SlabToSlab", "DE", DowelSystemType.Fensanor, "SteelProof", "Report.SteelVerticalProof", "SteelVertical")]
		[InlineData("SlabToSlab", "CH", DowelSystemType.Fensanor, "SiaConcreteLongReinfProof", "Report.ConcreteLongReinfProof", "ConcreteLongReinf")]
		[InlineData("SlabToSlab", "AS", DowelSystemType.Fensanor, "AusConcretePunchingProof", "Report.ConcretePunchingProof", "ConcretePunching")]
		[InlineData("SlabToSlab", "AS", DowelSystemType.Fensanor, "AusConcreteWebCrushingProof", "Report.AusConcreteWebCrushingProof", "ConcreteNoReinf")]
		[InlineData("SlabToSlab", "DE", DowelSystemType.FensanorDnd, "DNDConcreteLongReinfProof", "Report.ConcreteLongReinfFatiqueProof", "ConcreteLongReinfFatigue")]
		[InlineData("SlabToSlab", "DE", DowelSystemType.FensanorDnd, "DndSteelDynamicProof", "Report.SteelFatiqueProof", "SteelFatigue")]
		[InlineData("WallToFaceOfWall", "DE", DowelSystemType.Fensanor, "FaceofWallHorizontalProof", "Report.HorizontalReinfFaceOfWallProof", "HorizontalReinfFaceOfWall")]
		[InlineData("WallToFaceOfWall", "DE", DowelSystemType.Fensanor, "FaceofWallStructSafetyProof", "Report.StructSafetyFaceOfWallProof", "StructSafetyFaceOfWall")]
		[InlineData("WallToFaceOfWall", "DE", DowelSystemType.Fensanor, "SuspReinfEndOfWallProof", "Report.SuspReinfEndOfWallPos2Proof", "SuspReinfEndOfWallPos2")]
		[InlineData("WallToEndOfWall", "DE", DowelSystemType.Fensanor, "ConcreteStrutEndOfWallProof", "Report.ConcreteStrutEndOfWallProof", "ConcreteStrutEndOfWall")]
		[InlineData("SlabToGirder", "AS", DowelSystemType.Fensanor, "LongReinfGirderProof", "Report.LongReinfGirderProof", "LongReinfGirder")]
		public void ProofTablesHoldTheCalculatedProofsOfBothSides(string kind, string isoCode, DowelSystemType dowelSystem, string table, string proofName, string proofSetMember)
		{
			var position = Position(kind, isoCode, dowelSystem);
			var data = Build(position, isoCode);

			var combination = position.DesignResult.DowelConnectionResults.Single().SelectedElementResult.GovLoadCombinationResult;
			var row = Assert.Single(data.Tables[table].Rows.Cast<DataRow>(), o => (string)o["ProofName"] == Text(proofName));
			Assert.Equal(1, Convert.ToInt32(row["PositionId"]));
			Assert.Equal(1, Convert.ToInt32(row["JointSectionId"]));
			foreach (var side in new[] { "Left", "Right" })
			{
				var proofSet = combination.GetType().GetProperty("Proofs" + side).GetValue(combination);
				var proof = (Proof)proofSet?.GetType().GetProperty(proofSetMember).GetValue(proofSet);
				if (proof == null)
				{
					Assert.Equal("-", row["Action_" + side]);
					continue;
				}
				Assert.Equal(converter.ConvertForce(proof.Action, true), row["Action_" + side]);
				Assert.Equal(converter.ConvertForce(proof.Resistance, true), row["Resistance_" + side]);
				Assert.Equal(string.Format("{0:P0}", proof.Utilization / 100), row["Utilization_" + side]);
				Assert.Equal(State(proof), row["ProofState_" + side]);
			}
		}

		[Fact]
		public void PointLoadTableHoldsThePointLoadsOfThePositions()
		{
			var position = Position("SlabToSlab", "DE", DowelSystemType.Fensanor);
			position.ExpansionJoint.Sections[0].DowelConnection.AddLoad(new PointLoad { Position = 1000, DesignLoad = 20000 });
			var project = new FensanorProjectFactory(DesignTests.Repository).CreateProject(DesignTests.Country("DE"), new CompanyData(), "Report", "1", position);

			var row = Assert.Single(new ReportData { MeasureConverter = converter }.PointLoads(project).Rows.Cast<DataRow>());

			Assert.Equal(converter.ConvertForce(20000, true), row["DesignLoad"]);
		}

		[Fact]
		public void GirderRowShowsTheSuspendedBarsAsDiameterCountAndSpacing()
		{
			var position = Position("SlabToGirder", "AS", DowelSystemType.Fensanor);
			var row = Assert.Single(Build(position, "AS").Tables["LongReinfGirderProof"].Rows.Cast<DataRow>());

			var proof = ((AusLoadCombinationResult)position.DesignResult.DowelConnectionResults.Single().SelectedElementResult.GovLoadCombinationResult).ProofsRight.LongReinfGirder;
			Assert.Equal(converter.ConvertShortLength(proof.D_susp), row["D_susp_Right"]);
			Assert.Equal(converter.ConvertNumber(proof.N_susp, 0), row["N_susp_Right"]);
			Assert.Equal(converter.ConvertArea(proof.A_sw_tot, true), row["A_sw_tot_Right"]);
		}

		[Fact]
		public void SummaryListsEveryProofOfTheGoverningCombinationOnce()
		{
			// the DND proof sets hold every proof twice, for the load and for its dynamic amplitude, under two names
			var position = Position("SlabToSlab", "DE", DowelSystemType.FensanorDnd);
			var data = Build(position, "DE");

			var combination = (DndLoadCombinationResult)position.DesignResult.DowelConnectionResults.Single().SelectedElementResult.GovLoadCombinationResult;
			var proofs = combination.ProofsLeft.GetConcreteProofs().Concat(combination.ProofsLeft.GetSteelProofs()).Cast<Proof>().ToList();
			var rows = data.Tables["Proof"].Rows.Cast<DataRow>().ToList();
			Assert.Equal(proofs.Count, rows.Select(o => o["ProofName"]).Distinct().Count());
			Assert.Equal(proofs.Select(o => converter.ConvertForce(o.Action, true)).OrderBy(o => o), rows.Select(o => (string)o["ActionLeft"]).OrderBy(o => o));
			Assert.Equal(proofs.Select(State).OrderBy(o => o), rows.Select(o => (string)o["ProofStateLeft"]).OrderBy(o => o));
		}

		[Fact]
		public void LoadCombinationRowNamesTheGoverningCombination()
		{
			// characteristic loads: three combinations, ids 1 to 3 for ULS_1 to ULS_3; 1.35 G + 1.5 Q governs
			var position = DesignTests.Position(new SlabToSlabPosition(), "DE", DowelSystemType.Fensanor, 0);
			position.LoadType = LoadType.Characteristic;
			var country = DesignTests.Country("DE");
			position.SafetyFactorPermLoad = country.DefaultSafetyFactorPermLoad;
			position.SafetyFactorVarLoad = country.DefaultSafetyFactorVarLoad;
			position.ReductionFactorPermLoad = country.DefaultReductionFactorPermLoad;
			position.ReductionFactorVarLoad = country.DefaultReductionFactorVarLoad;
			position.ExpansionJoint.Sections[0].DowelConnection.AddLoad(new UniformLineLoad { StartPosition = 0, EndPosition = 3000, CharPermanentLoad = 5, CharVariableLoad = 3 });

			var row = Assert.Single(Build(position, "DE").Tables["LoadCombination"].Rows.Cast<DataRow>());

			Assert.Equal(1, row["LoadCombinationId"]);
			Assert.Equal("LC_ULS_1", row["LoadCombinationType"]);
			Assert.Equal(true, row["IsCharacteristicLoadType"]);
		}
	}
}
