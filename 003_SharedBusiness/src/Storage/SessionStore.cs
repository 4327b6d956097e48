/*
 * Holds process-wide session state in statics: the signed-in user, the server endpoints and the
 * booking being edited. Net shows whatever RegistryDomain last stored in NetInfo.Current.
 * ActiveBookedStore raises change notifications through BaseViewModel, so views bound to
 * SessionStore.ActiveBooked follow each edit. Its reset methods return a booking to an empty taxi
 * state.
 */
using Shared.Connect.ApiCore;
using Shared.Connect.Constant;
using Shared.Connect.Controller.Account;
using Shared.Core.MVVM;

namespace Shared.Business.Storage
{
    public static class SessionStore
    {
        /// <summary>The signed-in customer, or null.</summary>
        public static UserModel User { get; set; }

        /// <summary>
        /// Read on every access and never cached, so the next read sees a later RegistryDomain
        /// call.
        /// </summary>
        public static NetInfo Net => NetInfo.Current;

        /// <summary>The booking being made.</summary>
        public static ActiveBookedStore ActiveBooked { get; } = new ActiveBookedStore();

        /// <summary>
        /// Replaces NetInfo.Current with a new object instead of editing it, so a NetInfo reference
        /// taken earlier keeps the old endpoints.
        /// </summary>
        public static void RegistryDomain(string tcpIp, int tcpPort, string http, string admin)
        {
            NetInfo.Current = new NetInfo { TcpIp = tcpIp, TcpPort = tcpPort, Http = http, Admin = admin };
        }
    }

    public class ActiveBookedStore : BaseViewModel
    {
        private BookTripType _bookTripType;
        private string _dstAddress;
        private string _dstAddress2;
        private string _otherUser;
        private string _comment;
        private int _vehiclePrice;
        private string _promotion;

        public BookTripType BookTripType { get => _bookTripType; set => SetProperty(ref _bookTripType, value); }
        public string DstAddress { get => _dstAddress; set => SetProperty(ref _dstAddress, value); }
        public string DstAddress2 { get => _dstAddress2; set => SetProperty(ref _dstAddress2, value); }
        /// <summary>Phone of the person the trip is booked for, when not the customer.</summary>
        public string OtherUser { get => _otherUser; set => SetProperty(ref _otherUser, value); }
        public string Comment { get => _comment; set => SetProperty(ref _comment, value); }
        public int VehiclePrice { get => _vehiclePrice; set => SetProperty(ref _vehiclePrice, value); }
        public string Promotion { get => _promotion; set => SetProperty(ref _promotion, value); }

        /// <summary>
        /// Whitespace-only text counts as no destination: "  " gives false.
        /// </summary>
        public bool IsValidDstAddress() => !string.IsNullOrWhiteSpace(DstAddress);

        public void ResetOtherUser() => OtherUser = null;
        public void ResetComment() => Comment = null;
        public void ResetDstAddress() => DstAddress = null;
        public void ResetDstAddress2() => DstAddress2 = null;
        /// <summary>
        /// Zero, not null, because the price is an int.
        /// </summary>
        public void ResetVehiclePrice() => VehiclePrice = 0;
        public void ResetPromotion() => Promotion = null;

        /// <summary>A fresh taxi booking: every field cleared and the trip type back to taxi.</summary>
        public void ResetBookingTaxi()
        {
            // Each reset goes through SetProperty, so only fields that were not already cleared
            // raise PropertyChanged. Calling this twice in a row notifies nothing the second time.
            ResetOtherUser();
            ResetComment();
            ResetDstAddress();
            ResetDstAddress2();
            ResetVehiclePrice();
            ResetPromotion();
            BookTripType = BookTripType.Taxi;
        }

        /// <summary>After a finished trip nothing of it is kept.</summary>
        public void ResetWhenFinishBooking() => ResetBookingTaxi();
    }
}
