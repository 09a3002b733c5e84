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
namespace Talvotor.Core.Extension { }
namespace Talvotor.API.Models.Entity.Basket { }
