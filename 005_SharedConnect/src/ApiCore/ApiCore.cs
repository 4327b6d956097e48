using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Shared.Core.Dialog;
using Shared.Core.Widget;

namespace Shared.Connect.ApiCore
{
    public enum ErrorCode
    {
        Success = 0,
        Failed = 1,
        NetworkError = 2
    }

    /// <summary>The envelope of every server answer: its code and message.</summary>
    public class HttpResponseNoData
    {
        public ErrorCode ErrorCode { get; set; }
        public string Message { get; set; }

        /// <summary>The server's message, or <paramref name="fallback"/> when it sent none.</summary>
        public string GetErrorMessage(string fallback)
        {
            return string.IsNullOrWhiteSpace(Message) ? fallback : Message;
        }
    }

    public class HttpResponse<T> : HttpResponseNoData
    {
        public T Data { get; set; }
    }

    /// <summary>Where the servers are: the TCP host and port, the HTTP API base and the admin site.</summary>
    public class NetInfo
    {
        public static NetInfo Current { get; set; }

        public string TcpIp { get; set; }
        public int TcpPort { get; set; }
        public string Http { get; set; }
        public string Admin { get; set; }
    }

    /// <summary>
    /// One API call, set up fluently and run when awaited: the request goes to Path under the HTTP
    /// base as JSON; a failed call is sent again up to the retry count; then OnComplete gets the
    /// data, or OnError the code and the response.
    /// </summary>
    public abstract class BaseController<TRequest, TResponse>
    {
        private static readonly HttpClient Client = new HttpClient();

        private bool _isWaiting;
        private int _retry;
        private TRequest _request;
        private Action<ErrorCode, HttpResponse<TResponse>> _error;
        private Action<TResponse> _complete;

        protected abstract string Path { get; }

        public BaseController<TRequest, TResponse> IsWaiting(bool isWaiting)
        {
            _isWaiting = isWaiting;
            return this;
        }

        public BaseController<TRequest, TResponse> SetRetry(int retry)
        {
            _retry = retry;
            return this;
        }

        public BaseController<TRequest, TResponse> OnSubscribe(TRequest request)
        {
            _request = request;
            return this;
        }

        public BaseController<TRequest, TResponse> OnError(Action<ErrorCode, HttpResponse<TResponse>> error)
        {
            _error = error;
            return this;
        }

        public BaseController<TRequest, TResponse> OnComplete(Action<TResponse> complete)
        {
            _complete = complete;
            return this;
        }

        public TaskAwaiter GetAwaiter() => RunAsync().GetAwaiter();

        private async Task RunAsync()
        {
            var popup = _isWaiting ? new WaitingPopup() : null;
            if (popup != null) await LfPopupPage.ShowAsync(popup);
            HttpResponse<TResponse> response;
            try
            {
                var attempt = 0;
                do response = await SendAsync();
                while (response.ErrorCode != ErrorCode.Success && attempt++ < _retry);
            }
            finally
            {
                if (popup != null) await popup.CloseAsync();
            }

            if (response.ErrorCode == ErrorCode.Success) _complete?.Invoke(response.Data);
            else _error?.Invoke(response.ErrorCode, response);
        }

        private async Task<HttpResponse<TResponse>> SendAsync()
        {
            try
            {
                var body = new StringContent(JsonConvert.SerializeObject(_request), Encoding.UTF8, "application/json");
                using (var answer = await Client.PostAsync($"{NetInfo.Current.Http}/{Path}", body))
                {
                    var text = await answer.Content.ReadAsStringAsync();
                    if (!answer.IsSuccessStatusCode) return new HttpResponse<TResponse> { ErrorCode = ErrorCode.NetworkError };
                    return JsonConvert.DeserializeObject<HttpResponse<TResponse>>(text);
                }
            }
            catch (HttpRequestException)
            {
                return new HttpResponse<TResponse> { ErrorCode = ErrorCode.NetworkError };
            }
        }
    }
}
