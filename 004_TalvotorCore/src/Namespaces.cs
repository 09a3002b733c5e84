// Namespaces that files import but that hold no type yet.
namespace Talvotor.Core.Constants { }
namespace Talvotor.Core.Exceptions { }
namespace Talvotor.Core.Exceptions.Exceptions { }
namespace Talvotor.Core.Extensions.Analytics { }
namespace Talvotor.Core.Implementations.MvvmCross { }
namespace Talvotor.Core.Messages.Errors { }
namespace Talvotor.Core.Model.App { }
namespace Talvotor.Core.Model.StoreServices { }
namespace Talvotor.Core.Model.User { }
namespace Talvotor.Core.Services.Generic { }
namespace Talvotor.Core.ViewModels.Base.Products { }
namespace Talvotor.Core.ViewModels.Basket.Delivery.Items { }
namespace Talvotor.Core.ViewModels.Common { }
namespace Talvotor.Core.ViewModels.Common.Items { }
namespace Talvotor.Core.ViewModels.Main { }
namespace Talvotor.Core.Extension { }
namespace Talvotor.API.Models.Entity.Basket { }
