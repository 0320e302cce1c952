using System.IO;
using System.Linq;
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;
using Xunit;

namespace Fensanor.Tests
{
	public class DataTests
	{
		// the repository as the program creates it, on the catalogue the build puts beside the program
		private readonly FensanorRepository repository = new FensanorRepository(
			Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Fensanor.mdb"), null);

		private Country Country(string isoCode) => repository.GetAllCountries().Single(o => o.IsoCountryCode == isoCode);

		[Fact]
		public void AllCountriesComeWithTheirConcreteClassesDiametersAndMaterials()
		{
			var countries = repository.GetAllCountries().ToList();

			Assert.Superset(new[] { "DE", "AT", "CH", "AS" }.ToHashSet(), countries.Select(o => o.IsoCountryCode).ToHashSet());
			var germany = countries.Single(o => o.IsoCountryCode == "DE");
			Assert.Equal(new[] { "C20/25", "C25/30", "C30/37", "C35/45", "C40/50" }, germany.GetAvailableConcreteClasses().Select(o => o.Name));
			Assert.Equal(30, germany.GetAvailableConcreteClasses().Single(o => o.Name == "C30/37").CharCylinderCompressiveStrength);
			Assert.Equal(new double[] { 6, 8, 10, 12, 14, 16, 20, 25 }, germany.GetAvailableReinforcementDiameters());
			Assert.Equal(MaterialType.NormalSteel, germany.DefaultReinforcementMaterial.MaterialType);
			Assert.Equal(500, germany.DefaultReinforcementMaterial.YieldStrength);
			Assert.Equal(1.5, germany.DefaultMaterialSafetyFactorConcrete);
			Assert.Equal(new[] { "N25", "N32", "N40" }, Country("AS").GetAvailableConcreteClasses().Select(o => o.Name));
		}

		[Fact]
		public void CountryIsReadById()
		{
			Assert.Equal("CH", repository.GetCountry(3).IsoCountryCode);
			Assert.Null(repository.GetCountry(99));
		}

		[Fact]
		public void EveryElementKindIsReadById()
		{
			var fensanor = repository.GetFensanorElement(2);
			Assert.Equal("F 20 Q", fensanor.Name);
			Assert.True(fensanor.AllowsLateralMovement);
			Assert.Equal(MaterialType.StainlessSteel, fensanor.CoreMaterial.MaterialType);
			Assert.Equal(10, fensanor.AnchorBody.BarDiameter);
			Assert.Equal(45.90m, fensanor.UnitPrice);

			var dnd = repository.GetFensanorDndElement(1);
			Assert.Equal(48000, dnd.GetShearForceBearingCapacitySteel(30));
			Assert.Equal(15000, dnd.GetShearForceAmplitudeSteel(60));

			var egcodubel = repository.GetEgcodubelElement(2);
			Assert.Equal(("EG 20", "HQ", 1, 20d), (egcodubel.Name, egcodubel.Sleeve.Name, egcodubel.DubelId, egcodubel.Diameter));
			Assert.True(egcodubel.AllowsLateralMovement);
			Assert.Equal(29.40m, egcodubel.UnitPrice);

			var sollabex = repository.GetSollabexElement(3);
			Assert.True(sollabex.AcousticBox.AllowsUpliftForces);
			Assert.Equal(SollabexApplicationType.InSituConcrete, sollabex.ApplicationType);
			Assert.Equal(140, sollabex.AnchorBodyHeight);

			Assert.Equal(SollabexApplicationType.PreCastElement, repository.GetSollabexLightElement(2).ApplicationType);
			Assert.Equal(MaterialType.Plastic, repository.GetMaterial(4).MaterialType);
		}

		[Fact]
		public void DesignFiltersFindTheElementsSoldInTheCountry()
		{
			var germany = Country("DE");
			var switzerland = Country("CH");

			Assert.Equal(new[] { "F 20", "F 30" }, repository.FindFensanorElements(new FensanorElementForDesignFilter { Country = germany }).Select(o => o.Name));
			Assert.Equal(new[] { "F 20" }, repository.FindFensanorElements(new FensanorElementForDesignFilter { Country = Country("AS") }).Select(o => o.Name));
			// F 20 Q (lateral movement) is not sold in Switzerland
			Assert.Empty(repository.FindFensanorElements(new FensanorElementForDesignFilter { Country = switzerland, WithLateralMovement = true }));

			Assert.Equal(new[] { "DND 20" }, repository.FindFensanorDndElements(new FensanorDndElementForDesignFilter { Country = Country("AT") }).Select(o => o.Name));

			var egcodubel = new EgcodubelElementForDesignFilter { Country = germany, SleeveMaterialType = MaterialType.StainlessSteel, CoatingMaterialType = MaterialType.StainlessSteel };
			Assert.Equal(new[] { 1, 4 }, repository.FindEgcodubelElements(egcodubel).Select(o => o.Id));
			egcodubel.SleeveMaterialType = MaterialType.Plastic;
			Assert.Equal(new[] { 3 }, repository.FindEgcodubelElements(egcodubel).Select(o => o.Id));
			egcodubel.Country = Country("AS");
			Assert.Empty(repository.FindEgcodubelElements(egcodubel));

			var sollabex = new SollabexElementForDesignFilter { Country = germany, AllowsUpliftForces = true, ApplicationType = SollabexApplicationType.InSituConcrete };
			Assert.Equal(new[] { "SX 18 U" }, repository.FindSollabexElements(sollabex).Select(o => o.Name));
			sollabex.Country = Country("AT");
			Assert.Empty(repository.FindSollabexElements(sollabex));

			Assert.Equal(new[] { "SXL 16 FT" }, repository.FindSollabexLightElements(new SollabexLightElementForDesignFilter { Country = germany, ApplicationType = SollabexApplicationType.PreCastElement }).Select(o => o.Name));
		}

		[Fact]
		public void JointWidthRangesAreCountrySpecific()
		{
			var element = repository.GetFensanorElement(1);

			Assert.Equal((0d, 60d), (element.GetJointWidthRange(Country("DE")).LowerBound, element.GetJointWidthRange(Country("DE")).UpperBound));
			Assert.Equal((10d, 50d), (element.GetJointWidthRange(Country("AT")).LowerBound, element.GetJointWidthRange(Country("AT")).UpperBound));
			Assert.Equal((10d, 40d), (element.GetJointWidthRange(Country("CH")).LowerBound, element.GetJointWidthRange(Country("CH")).UpperBound));
			Assert.False(element.IsAllowedForJointWidth(45, Country("CH")));
			Assert.Equal("Fensanor F 20 CH", element.GetElementName(30, Country("CH")));
			Assert.Equal("Fensanor F 20 Special", element.GetElementName(50, Country("DE")));
		}

		[Fact]
		public void CachingHandsOutOneInstanceAndCanBeTurnedOff()
		{
			Assert.True(repository.CachingEnabled);
			Assert.Same(repository.GetCountry(1), repository.GetCountry(1));
			Assert.Same(repository.GetCountry(1), repository.GetAllCountries().First(o => o.Id == 1));

			repository.CachingEnabled = false;
			Assert.NotSame(repository.GetCountry(1), repository.GetCountry(1));
			Assert.Equal("DE", repository.GetCountry(1).IsoCountryCode);
		}
	}
}
