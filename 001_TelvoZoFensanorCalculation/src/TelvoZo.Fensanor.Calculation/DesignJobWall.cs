using System.Collections.Generic;
using TelvoZo.Fensanor.Data;
using TelvoZo.Fensanor.Entities;

namespace  TelvoZo.Fensanor.Calculation{
	
	
	/// <summary>
	/// Объект расчета стены.
	/// </summary>
	public class DesignJobWall : DesignJob   {
		
		/// <summary>
		/// Beta coefficients for each element position, with at most one entry per position since
		/// dictionary keys are unique. The property has no initializer and the constructor is
		/// empty, so it stays null until a caller assigns it. Reading a position with no entry
		/// through the indexer throws KeyNotFoundException, while TryGetValue returns false
		/// instead. Assigning through the indexer replaces an existing entry, but Add with a
		/// position already present throws ArgumentException.
		/// </summary>
		public System.Collections.Generic.Dictionary<ElementPosition, BetaCoefficients> BetaCoeffs{get;set;}
		
		/// <summary>
		/// Защитный слой арматуры бетона сбоку ПЕРВЫЙ ЭЛЕМЕНТ [м]
		/// </summary>
		public double ConcCoverSide {get;set;}
		
		/// <summary>
		/// Количество рядов нагелей [шт]
		/// </summary>
		public uint DowelRowCount {get;set;}
		
		
		/// <summary>
		/// Минимальная ширина железобетонного элемента
		/// [м]
		/// </summary>
		public double H_min {get;set;}
		
		/// <summary>
		/// Горизонтальная арматура
		/// </summary>
		public ReinforcementDefinition HorizontalReinforcement{get;set;}
		
		
		/// <summary>
		/// Контрольная сосредоточенная нагрузка
		/// [кН]
		/// </summary>
		public double V_Ed {get;set;}
		
		/// <summary>
		/// Контрольная сосредоточенная нагрузка - №1
		/// </summary>
		public double V_Ed_SuspReinf_Pos1 {get;set;}
		
		/// <summary>
		/// Контрольная сосредоточенная нагрузка - №2
		/// </summary>
		public double V_Ed_SuspReinf_Pos2 {get;set;}
		
		/// <summary>
		/// Контрольная сосредоточенная нагрузка - №3
		/// </summary>
		public double V_Ed_SuspReinf_Pos3 {get;set;}
		
		/// <summary>
		/// Контрольная сосредоточенная нагрузка - №4
		/// </summary>
		public double V_Ed_SuspReinf_Pos4 {get;set;}
		
		
		/// <summary>
		/// Подвесная арматура
		/// </summary>
		public ReinforcementDefinition SuspendedRenforcement{get;set;}
		
		/// <summary>
		/// Вариант расположения №1 подвесной арматуры
		/// </summary>
		public ReinforcementDefinition SuspendedRenforcement_Pos1{get;set;}
		
		/// <summary>
		/// Вариант расположения №2 подвесной арматуры
		/// </summary>
		public ReinforcementDefinition SuspendedRenforcement_Pos2{get;set;}
		
		/// <summary>
		/// Вариант расположения №3 подвесной арматуры
		/// </summary>
		public ReinforcementDefinition SuspendedRenforcement_Pos3{get;set;}
		
		/// <summary>
		/// Вариант расположения №4 подвесной арматуры
		/// </summary>
		public ReinforcementDefinition SuspendedRenforcement_Pos4{get;set;}
		
		
		/// <summary>
		/// Высота стены [м]
		/// </summary>
		public double WallHeight {get;set;}
		
		/// <summary>
		/// Длинна стены [м]
		/// </summary>
		public double WallLength {get;set;}
		
		/// <summary>
		/// Толщина стены [м]
		/// </summary>
		public double WallThickness {get;set;}
		
		
		/// <summary>
		/// Эффективная ширина ряда нагелей
		/// [м]
		/// </summary>
		public double EffRowWidth {get;set;}
		
		
		/// <summary>
		/// Вертикальная арматура
		/// </summary>
		public ReinforcementDefinition VerticalReinforcement{get;set;}
		
		
		/// <summary>
		/// Объект расчета стены
		/// </summary>
		public DesignJobWall()
		{
		}
	}
}
