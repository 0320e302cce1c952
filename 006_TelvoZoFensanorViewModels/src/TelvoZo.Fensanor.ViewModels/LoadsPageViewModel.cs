/*
 * Keeps an observable, flat list of load view models built from the dowel connection of every
 * section in a project position, and shows the position's load type as two mutually exclusive
 * booleans. Changes to the load type and the selected load are broadcast as ModelChanged and
 * SelectionChanged messages. The same message names are handled to rebuild the list or sync the
 * selection. Each handler ignores messages whose sender is this instance, so a change it
 * broadcasts does not come back to it.
 */
using System;
using System.Linq;
using System.Collections.ObjectModel;
using System.Windows;
using torronia.Toolkit.Localization;
using TelvoZo.Fensanor.Entities;
using TelvoZo.Fensanor.Services;
using TelvoZo.Fensanor.ViewModels;
using TelvoZo.Fensanor.ViewModels.Messages;
using torronia.Toolkit.Infrastructure;

namespace TelvoZo.Fensanor.ViewModels
{
  // -------------------------------------------------------------------------------------------------

  public class LoadsPageViewModel : ViewModelBase
  {
    // -------------------------------------------------------------------------------------------------

    private ObservableCollection<IEntityViewModel> loads;
    private IEntityViewModel selectedLoad;
    private MeasureConverter converter;
    private ProjectPosition position;

    public LoadsPageViewModel(ProjectPosition position, MeasureConverter converter)
    {
      this.position = position;
      this.converter = converter;
      loads = new ObservableCollection<IEntityViewModel>();
      // Handlers are registered before the first fill, so messages arriving after construction
      // find a populated list.
      RegisterMessageHandler<ModelChangedMessage>("ModelChanged", OnModelPropertyChanged);
      RegisterMessageHandler<SelectionChangedMessage>("SelectionChanged", OnSelectionMessage);
      UpdateLoads();
    }

    #region Public properties

    public bool IsLoadTypeCharacteristic
    {
      get { return position.LoadType == LoadType.Characteristic; }
      set
      {
        // Only a true value acts, because a radio pair sets the other option true instead of this
        // one false. When Set reports a change, the sibling property is refreshed and the new load
        // type is broadcast.
        if (value && Set<LoadType>(l => position.LoadType = l, position.LoadType, LoadType.Characteristic, "IsLoadTypeCharacteristic"))
        {
          OnPropertyChanged("IsLoadTypeDesign");
          SendMessage("ModelChanged", new ModelChangedMessage(this, position, "LoadType", true));
        }
      }
    }

    // -------------------------------------------------------------------------------------------------

    public bool IsLoadTypeDesign
    {
      get { return position.LoadType == LoadType.Design; }
      set
      {
        // Mirrors IsLoadTypeCharacteristic. For example, switching from Characteristic to Design
        // raises IsLoadTypeDesign through Set and then IsLoadTypeCharacteristic explicitly.
        if (value && Set<LoadType>(l => position.LoadType = l, position.LoadType, LoadType.Design, "IsLoadTypeDesign"))
        {
          OnPropertyChanged("IsLoadTypeCharacteristic");
          SendMessage("ModelChanged", new ModelChangedMessage(this, position, "LoadType", true));
        }
      }
    }

    // -------------------------------------------------------------------------------------------------

    public ObservableCollection<IEntityViewModel> Loads
    {
      get { return loads; }
    }

    // -------------------------------------------------------------------------------------------------

    public IEntityViewModel SelectedLoad
    {
      get { return selectedLoad; }
      set
      {
        if (Set<IEntityViewModel>(ref selectedLoad, value, "SelectedLoad"))
        {
          // A cleared selection is broadcast with a null entity, so listeners can clear their own
          // selection too.
          SendMessage("SelectionChanged", new SelectionChangedMessage(this, SelectionCategory.Load, selectedLoad != null ? selectedLoad.Entity : null));
        }
      }
    }

    // -------------------------------------------------------------------------------------------------

    #endregion

    #region Protected methods

    protected IEntityViewModel CreateViewModel(Load load, DowelConnection dowelConnection)
    {
      // Picks the view model class matching the load's runtime type. Any other load type returns
      // null.
      if (load is PointLoad)
      {
        return new PointLoadViewModel(load as PointLoad, dowelConnection, position, converter);
      }
      else if (load is LineLoad)
      {
        return new LineLoadViewModel(load as LineLoad, dowelConnection, position, converter);
      }
      else if (load is UniformLineLoad)
      {
        return new UniformLineLoadViewModel(load as UniformLineLoad, dowelConnection, position, converter);
      }
      else if (load is HorizontalLoad)
      {
        return new HorizontalLoadViewModel(load as HorizontalLoad, dowelConnection, position, converter);
      }

      return null;
    }

    // -------------------------------------------------------------------------------------------------

    #endregion

    #region Message handling

    private void OnModelPropertyChanged(ModelChangedMessage m)
    {
      // Skips messages this instance sent itself.
      if (m.Sender == this) return;

      // Only a change to a dowel connection's Loads property triggers a rebuild. Changes to other
      // entities or properties leave the list as it is.
      if (m.ModelEntity is DowelConnection && m.PropertyName == "Loads")
      {
        UpdateLoads();
      }
    }

    private void UpdateLoads()
    {
      {
        // The list is rebuilt from scratch rather than patched, so order always follows sections
        // and then each connection's loads.
        loads.Clear();
        foreach (var item in position.ExpansionJoint.Sections)
        {
          // Sections without a dowel connection add no loads.
          if (item.DowelConnection == null) continue;
          foreach (var load in item.DowelConnection.Loads)
          {
            loads.Add(CreateViewModel(load, item.DowelConnection));
          }
        }
        // Numbering runs after the list is complete, so indexes match the displayed order.
        SetIndexes();
      }
    }

    // -------------------------------------------------------------------------------------------------

    private void OnSelectionMessage(SelectionChangedMessage m)
    {
      if (m.Sender == this) return;
      if (m.SelectionCategory == SelectionCategory.Load)
      {
        // If no load wraps the selected entity, the selection becomes null. The SelectedLoad
        // setter then rebroadcasts the selection with this instance as sender.
        SelectedLoad = loads.FirstOrDefault(o => o.Entity == m.SelectedObject);
      }
    }

    // -------------------------------------------------------------------------------------------------

    #endregion

    #region Private methods

    private void SetIndexes()
    {
      // Numbering is 1-based and only counts the four known load view model types. For example, a
      // point load followed by a horizontal load gets indexes 1 and 2.
      int index = 1;
      foreach (ViewModelBase item in loads)
      {
        if (item is PointLoadViewModel)
        {
          (item as PointLoadViewModel).Index = index++;
        }
        else if (item is LineLoadViewModel)
        {
          (item as LineLoadViewModel).Index = index++;
        }
        else if (item is UniformLineLoadViewModel)
        {
          (item as UniformLineLoadViewModel).Index = index++;
        }
        else if (item is HorizontalLoadViewModel)
        {
          (item as HorizontalLoadViewModel).Index = index++;
        }
      }
    }

    // -------------------------------------------------------------------------------------------------

    #endregion

  }

  // -------------------------------------------------------------------------------------------------

}
