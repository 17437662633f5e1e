// Stand-in for NAppUpdate.Framework's UpdateProcessAsyncResult, which the package registry does not serve:
// the outcome of preparing the updates.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace NAppUpdate.Framework.Common
{
    public class UpdateProcessAsyncResult : IAsyncResult
    {
        private readonly Task _preparation;

        public UpdateProcessAsyncResult(Task preparation, object asyncState)
        {
            _preparation = preparation;
            AsyncState = asyncState;
        }

        public object AsyncState { get; }

        public WaitHandle AsyncWaitHandle => ((IAsyncResult)_preparation).AsyncWaitHandle;

        public bool CompletedSynchronously => false;

        public bool IsCompleted => _preparation.IsCompleted;

        public void EndInvoke() => _preparation.GetAwaiter().GetResult();
    }
}
