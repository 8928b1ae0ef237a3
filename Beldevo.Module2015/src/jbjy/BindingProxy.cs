using System;
using System.Windows;

/*
 *该类用在DataGrid的ColumnHeaderHeader模版中
 * 绑定DataGrid的属性作為Converter等函数的參數使用
    <DataGrid.Resources>
            <f2015:BindingProxy x:Key="proxy" Data="{Binding DataContext,RelativeSource={RelativeSource FindAncestor,AncestorType={x:Type UserControl}}}"
        </DataGrid.Resources>
   <DataGrid >
      <DataGrid.Columns>
        <DataGridTextColumn Header="语文" >
            <DataGridTextColumn.HeaderTemplate>
                <DataTemplate>
                     <StackPanel Orientation="Horizontal">
                                                  
                          <CheckBox IsThreeState="True" IsChecked="{Binding Data.YwIsChecked,Converter={StaticResource threeToboolConverter}, Source={StaticResource proxy}}" Margin="0" VerticalAlignment="Center" HorizontalAlignment="Center" Command="{Binding Data.StringArgCommand, Source={StaticResource proxy}}" CommandParameter="{Binding Data.YwIsChecked,Converter={StaticResource threeToboolConverter}, Source={StaticResource proxy}}" />
                           //Data.YwIsChecked是设置IsChecked属性
                           //Data.StringArgCommand是设置Command属性
                    </StackPanel>
                </DataTemplate>
            </DataGridTextColumn.HeaderTemplate>
        </DataGridTextColumn>
   </DataGrid>
*/

namespace Beldevo.Module2015.jbjy
{
    /// <summary>
    /// Because it is a Freezable, an instance declared in Resources can resolve bindings there.
    /// Header templates can then reach screen data through Source={StaticResource proxy}.
    /// </summary>
    public class BindingProxy : Freezable
    {
        /// <summary>
        /// Freezable requires this override. It must return the derived type so that cloned copies
        /// stay BindingProxy.
        /// </summary>
        protected override Freezable CreateInstanceCore()
        {
            return new BindingProxy();
        }

        public object Data
        {
            get { return (object)GetValue(DataProperty); }
            set { SetValue(DataProperty, value); }
        }

        /// <summary>
        /// The default is null until the Data binding resolves, so bindings through Data must
        /// tolerate null.
        /// </summary>
        public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));
    }
}
