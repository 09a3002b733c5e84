// Namespaces that files import but take no type from; declared so that the imports resolve.
namespace Talvotor.Core.ViewModels.Common { }
namespace Talvotor.Core.ViewModels.Common.Items { }
namespace Talvotor.Core.ViewModels.Main { }
namespace Talvotor.Core.ViewModels.Base.Products { }
namespace Talvotor.Core.ViewModels.Basket.Delivery.Items { }
