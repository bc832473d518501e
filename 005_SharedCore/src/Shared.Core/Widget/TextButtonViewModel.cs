/*
 * Passes the optional action, null by default, straight to ButtonViewModel and adds nothing.
 */
using System;
using Shared.Core.MVVM;

namespace Shared.Core.Widget{
    public class TextButtonViewModel : ButtonViewModel{
        public TextButtonViewModel( Action action = null ) : base( action ){
        }
    }
}
