// Namespaces that BaseViewModel.2.cs and BaseVMService.cs import; none of their resources is read, so they hold no type.
namespace Talvotor.Core.Localization.Common { }
namespace Talvotor.Core.Localization.Errors { }
namespace Talvotor.Core.Localization.ViewResources { }
