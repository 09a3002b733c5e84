/*
 * Title and loading flag shared by screens implementing it.
 */
namespace Talvotor.Core.ViewModels.Base;

public interface IBaseViewModel
{
    string Title { get; set; }
    bool IsLoading { get; set; }
}
