/*
 * Holds a project's settings, its three participant roles and an ordered list of positions, and
 * raises a property-change notification whenever a setter stores a different value. The positions
 * list is exposed read-only, and it changes only through the add, remove, clear and swap methods,
 * each of which notifies on Positions. The allowed utilization comes from two settings: a flag
 * that forces 103, or else the stored integer.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace TelvoZo.Fensanor.Entities
{
    /// <summary>
    /// Serialization reads and writes the private fields under these names, not the public
    /// properties.
    /// </summary>
    [DataContract]
    public class FensanorProject : torronia.Toolkit.Infrastructure.WeakObservableObject
    {
        #region Properties

        #region private fields

        [DataMember(Name = "AllowMaxUtilization103Percent", Order = 1)]
        private bool _allowMaxUtilization103Percent;
        [DataMember(Name = "Client", Order = 2)] 
        private ProjectRole _client;
        [DataMember(Name = "CompanyData", Order = 3)]
        private CompanyData _companyData;
        [DataMember(Name = "Country", Order = 4)]
        private Country _country;

        [DataMember(Name = "MaxUtilization", Order = 5)] 
        private int _maxUtilization;
        [DataMember(Name = "Positions", Order = 6)] 
        private List<ProjectPosition> _positions;
        [DataMember(Name = "ProjectName", Order = 7)] 
        private string _projectName;

        [DataMember(Name = "ProjectNumber", Order = 8)]
        private string _projectNumber;
        /// <summary>
        /// Although it sits in the middle of the fields, this is written last. Its Order of 11
        /// comes after StructuralEngineer (9) and TestEngineer (10).
        /// </summary>
        [DataMember(Name = "ReductionFactorConcreteMaterial", Order = 11)]
        private double _reductionFactorConcreteMaterial;
        [DataMember(Name = "StructuralEngineer", Order = 9)]
        private ProjectRole _structuralEngineer;

        [DataMember(Name = "TestEngineer", Order = 10)]
        private ProjectRole _testEngineer;

        #endregion

        /// <summary>
        /// Roles and the list are created here, so they start non-null. CompanyData and Country
        /// stay null until they are assigned. The reduction factor defaults to 0.85.
        /// </summary>
        public FensanorProject()
        {
            _positions = new List<ProjectPosition>();
            _client = new ProjectRole();
            _structuralEngineer = new ProjectRole();
            _testEngineer = new ProjectRole();
            _reductionFactorConcreteMaterial = 0.85;
        }

        #region Public Properties

        public bool AllowMaxUtilization103Percent
        {
            get => _allowMaxUtilization103Percent;
            set
            {
                // Returning early when the value is equal means listeners hear only about real
                // changes. Every setter below follows this same pattern.
                if (_allowMaxUtilization103Percent == value) return;
                _allowMaxUtilization103Percent = value;
                OnPropertyChanged(nameof(AllowMaxUtilization103Percent));
            }
        }

        public ProjectRole Client
        {
            get => _client;
            set
            {
                if (_client == value) return;
                _client = value;
                OnPropertyChanged(nameof(Client));
            }
        }

        public CompanyData CompanyData
        {
            get => _companyData;
            set
            {
                if (_companyData == value) return;
                _companyData = value;
                OnPropertyChanged(nameof(CompanyData));
            }
        }

        public Country Country
        {
            get => _country;
            set
            {
                if (_country == value) return;
                _country = value;
                OnPropertyChanged(nameof(Country));
            }
        }

        public int MaxUtilization
        {
            get => _maxUtilization;
            set
            {
                if (_maxUtilization == value) return;
                _maxUtilization = value;
                OnPropertyChanged(nameof(MaxUtilization));
            }
        }

        /// <summary>
        /// Hands out the live backing list. Adding or removing while a caller enumerates it makes
        /// the List enumerator throw InvalidOperationException.
        /// </summary>
        public IEnumerable<ProjectPosition> Positions => _positions;

        public string ProjectName
        {
            get => _projectName;
            set
            {
                if (_projectName == value) return;
                _projectName = value;
                OnPropertyChanged(nameof(ProjectName));
            }
        }

        public string ProjectNumber
        {
            get => _projectNumber;
            set
            {
                if (_projectNumber == value) return;
                _projectNumber = value;
                OnPropertyChanged(nameof(ProjectNumber));
            }
        }

        public double ReductionFactorConcreteMaterial
        {
            get => _reductionFactorConcreteMaterial;
            set
            {
                if (_reductionFactorConcreteMaterial == value) return;
                _reductionFactorConcreteMaterial = value;
                OnPropertyChanged(nameof(ReductionFactorConcreteMaterial));
            }
        }

        public ProjectRole StructuralEngineer
        {
            get => _structuralEngineer;
            set
            {
                if (_structuralEngineer == value) return;
                _structuralEngineer = value;
                OnPropertyChanged(nameof(StructuralEngineer));
            }
        }

        public ProjectRole TestEngineer
        {
            get => _testEngineer;
            set
            {
                if (_testEngineer == value) return;
                _testEngineer = value;
                OnPropertyChanged(nameof(TestEngineer));
            }
        }

        #endregion Public Properties

        #endregion Properties
        /// <summary>
        /// No null or duplicate check is made, so the same position can appear twice.
        /// </summary>
        public void AddPosition(ProjectPosition position)
        {
            _positions.Add(position);
            OnPropertyChanged(nameof(Positions));
        }

        /// <summary>
        /// Only each position's DesignResult is reset and the list itself is unchanged, so no
        /// Positions notification is raised here.
        /// </summary>
        public void ClearDesignResults()
        {
            foreach (var position in _positions)
            {
                position.DesignResult = null;
            }
        }

        public void ClearPositions()
        {
            _positions.Clear();
            OnPropertyChanged(nameof(Positions));
        }

        /// <summary>
        /// With the flag set, the result is 103 whatever MaxUtilization holds. With the flag clear
        /// and MaxUtilization at 95, the result is 95.0.
        /// </summary>
        public double GetMaxAllowedUtilizationValue()
        {
            if (AllowMaxUtilization103Percent) return 103;
            return MaxUtilization;
        }

        public bool RemovePosition(ProjectPosition position)
        {
            // Remove drops only the first matching entry and returns false if there is none.
            var result = _positions.Remove(position);
            // The notification is raised even when nothing was removed.
            OnPropertyChanged(nameof(Positions));
            return result;
        }

        public void SwitchOrderOfPositions(ProjectPosition firstPosition, ProjectPosition secondPosition)
        {
            // Both indexes are looked up before anything is written. If the second position is
            // missing, the method throws and the list is left untouched. With duplicates, IndexOf
            // finds only the first occurrence.
            var firstIndex = _positions.IndexOf(firstPosition);
            if (firstIndex < 0) throw new ArgumentException("Position is not included in project", nameof(firstPosition));
            var secondIndex = _positions.IndexOf(secondPosition);
            if (secondIndex < 0) throw new ArgumentException("Position is not included in project", nameof(secondPosition));
            // For example, swapping A and C in [A, B, C] gives [C, B, A]. If the same position is
            // passed twice, both writes hit one index and the order does not change, but a
            // notification is still raised.
            _positions[firstIndex] = secondPosition;
            _positions[secondIndex] = firstPosition;
            OnPropertyChanged(nameof(Positions));
        }
    }
}
