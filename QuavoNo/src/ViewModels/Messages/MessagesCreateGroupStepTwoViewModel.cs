/*
 * Runs the second step of creating a message group: it shows the chosen attendees, takes an
 * optional group picture and posts the new group. InitializeAsync expects a
 * NavigationModel<AttendeeModel>; its Items are both the shown list and ReferenceResults, the base
 * for every search. CameraTask or GalleryTask store the picture twice: as a local path for display
 * and as Base64 for upload. SaveCommand turns the shown Collection into members and adds the
 * current user as admin when absent. It then posts the group, finishes setup on the server, emits
 * NEWGROUPCREATED and opens the new group's details, taking the creation pages off the stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AsyncAwaitBestPractices.MVVM;
using PRILEZO.Api.Client;
using QuavoNo.Enums;
using QuavoNo.Helpers;
using QuavoNo.Managers.Events.Attendee;
using QuavoNo.Models;
using QuavoNo.Models.Models.Attendee;
using QuavoNo.Services;
using QuavoNo.Services.Camera;
using QuavoNo.Services.EventsManagement;
using QuavoNo.ViewModels.Base;
using Microsoft.AppCenter.Crashes;
using ReactiveUI.Fody.Helpers;

namespace QuavoNo.ViewModels.Messages
{
    public class MessagesCreateGroupStepTwoViewModel : BaseListViewModelBase<AttendeeModel>
    {
        private readonly IGroupClient  groupClient;
        private readonly ICameraService cameraService;
        private readonly IEventDispatcher eventDispatcher;
        private readonly IEventAttendeeManager eventAttendeeManager;

        [Reactive]
        public string GroupName { get; set; }
        /// <summary>
        /// Holds the encoded picture sent as IconPathB64, while GroupImageUrl holds the local path;
        /// both are cleared only after a group is created.
        /// </summary>
        private string GroupImageBase64 { get; set; }
        [Reactive]
        public string GroupImageUrl { get; set; }
        /// <summary>
        /// Replaced on each save by the current user's attendee record for App.EventId, and later
        /// handed to the details page together with the new group.
        /// </summary>
        private EventAttendee eventAttendee { get; set; }

        public override string PageAnalytics => "Messages Create Group Step Two";

        public MessagesCreateGroupStepTwoViewModel(IGroupClient groupClient, ICameraService cameraService,
            IEventDispatcher eventDispatcher, IEventAttendeeManager eventAttendeeManager) {
            this.groupClient = groupClient;
            this.cameraService = cameraService;
            this.eventDispatcher = eventDispatcher;
            this.eventAttendeeManager = eventAttendeeManager;
            eventAttendee = new EventAttendee();
        }

        public IAsyncCommand<AttendeeModel> SelectAttendeeCommand => new AsyncCommand<AttendeeModel>(attendeeModel =>
        {
            SelectedId = attendeeModel.IdAnimation;
            return Task.CompletedTask;
        });

        public IAsyncCommand PhotoCommand => new AsyncCommand(async () =>
        {
            // CameraTask and GalleryTask are passed in the same order as the "Camera" and
            // "Gallery" labels.
            await OpenGenericPopupWithConfirmation("Add group picture",
                "Take a new photo or select one from your existing photo library",
                "Camera",
                "Gallery",
                CameraTask,
                GalleryTask);
        });

        private async Task CameraTask()
        {
            var image = await cameraService.TakePhotoAsync();
            // A null image leaves any picture chosen earlier in place.
            if (image != null)
            {
                GroupImageUrl = image.Path;
                // Camera shots are read through the rotated stream, while gallery picks below use
                // the plain stream.
                GroupImageBase64 = Convert.ToBase64String(Helper.ToByteArray(image.GetStreamWithImageRotatedForExternalStorage()));
            }
        }

        private async Task GalleryTask()
        {
            var image = await cameraService.PickPhotoAsync();
            if (image != null)
            {
                GroupImageUrl = image.Path;
                GroupImageBase64 = Convert.ToBase64String(Helper.ToByteArray(image.GetStream()));
            }
        }

        public IAsyncCommand SaveCommand => new AsyncCommand(async () =>
        {
            IsBusy = true;
            try
            {
                // A null or empty name stops here before any server call; the finally block also
                // clears IsBusy.
                if (string.IsNullOrEmpty(GroupName))
                {
                    await OpenGenericPopupModal(null, "Group name is required", ModalType.Error, "Error", false);
                    IsBusy = false;
                    return;
                }

                // If no attendee record comes back, nothing is posted and no message is shown.
                eventAttendee = await eventAttendeeManager.GetEventAttendee(App.EventId);
                if (eventAttendee != null)
                {
                    // Every shown attendee becomes an Active member with Admin left unset; a
                    // search narrows Collection, so only the attendees still shown are included.
                    var attendees = FromAttendeeModel(Collection.ToList());
                    // The creator is added as admin only when absent, so three listed attendees
                    // without the creator give four members. If the creator is already listed,
                    // that non-admin entry is kept.
                    if (!attendees.Any(r => r.UserId.Equals(eventAttendee.EventAttendeeId)))
                    {
                        attendees.Add(new UserGroupModel
                        {
                            UserId = eventAttendee.EventAttendeeId,
                            IconPath = eventAttendee.ProfileImageUrl,
                            Status = Status.Active, 
                            Admin = true,
                            Name = new AttendeeModel(eventAttendee).FullName
                        });
                    }
                    var response = await groupClient.PostAsync(new GroupModel
                    {
                        Name = GroupName,
                        UserGroups = attendees,
                        IconPathB64 = GroupImageBase64,
                        PushConnectionString = "<push-connection-string>",
                        PushHubName = "<push-hub-name>",
                        EventId = EventId
                    });



                    // A null response ends the save silently, keeping the chosen picture.
                    if (response != null)
                    {
                        GroupImageBase64 = string.Empty;
                        GroupImageUrl = string.Empty;
                        // These steps run only after the group exists, because
                        // UpdateUserGroupStateAsync needs response.GroupId.
                        await Helper.SetPushNotificationTagAsync(eventAttendee.EventAttendeeId);
                        await groupClient.UpdateUserGroupStateAsync(response.GroupId, eventAttendee.EventAttendeeId, Status.Active);
                        eventDispatcher.EmitEvent("NEWGROUPCREATED", null);
                        await OpenGenericPopupModal(null, "Group has been created.", ModalType.Success, "", false);
                        // The status is set on the returned model before it is passed to the
                        // details page.
                        response.Status = Status.Active;
                        await GotoMessageDetailsView(response);
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are only recorded; the user sees no message.
                Crashes.TrackError(ex);
            }
            finally
            {
                IsBusy = false;
            }
        });

        private async Task GotoMessageDetailsView(GroupModel groupModel)
        {
            // Both creation pages leave the stack before the details page opens, so going back
            // does not return into the creation flow.
            NavigationService.RemoveCurrentPageFromStackAsync<MessagesCreateGroupStepTwoViewModel>(false);
            NavigationService.RemoveCurrentPageFromStackAsync<MessagesCreateGroupViewModel>(false);
            var attendeeGroup = new EventAttendeeGroupModel(eventAttendee, groupModel);
            await NavigationService.NavigateToAsync<MessagesDetailsViewModel>(attendeeGroup);
        }

        private List<UserGroupModel> FromAttendeeModel(IEnumerable<AttendeeModel> attendees)
        {
            return attendees.Select(attendee => new UserGroupModel
            {
                UserId = attendee.Id,
                Name = attendee.FullName,
                Status = Status.Active,
                IconPath = attendee.LargeImageUrl
            }).ToList();
        }

        /// <summary>
        /// Sorts by FirstName, then keeps a Key only on the first item that has it. Keys "A", "A",
        /// "B" become "A", "", "B". Because ResetKey runs first, a reload after a search starts
        /// from the restored keys. A null list leaves Collection unchanged and shows the empty
        /// state.
        /// </summary>
        public override void LoadData(IEnumerable<AttendeeModel> list)
        {
            try
            {
                if (list != null)
                {
                    var keys = new HashSet<string>();
                    list = list.OrderBy(r => r.FirstName).ToList();

                    foreach (var item in list)
                    {
                        // Keys blanked by an earlier load of the same items are given back first.
                        item.ResetKey();
                        if (keys.Contains(item.Key))
                        {
                            item.Key = "";
                        }
                        keys.Add(item.Key);
                    }

                    // OrderBy is stable, so sorting again keeps each blanked item behind the item
                    // that kept its Key.
                    Collection = new System.Collections.ObjectModel.ObservableCollection<AttendeeModel>(list.OrderBy(r => r.FirstName).ToList());
                    ShowNoResults = !Collection.Any();
                }
                else
                {
                    ShowNoResults = true;
                }

                State = ShowNoResults ? Xamarin.Forms.StateSquid.State.Empty : Xamarin.Forms.StateSquid.State.None;
            }
            catch (Exception ex)
            {
                Crashes.TrackError(ex);
            }
        }

        public override Task InitializeAsync(object navigationData)
        {
            var navData = navigationData as NavigationModel<AttendeeModel>;
            LoadData(navData.Items);
            ReferenceResults = navData.Items;
            // Each search filters ReferenceResults by FullName, not the last result, so clearing a
            // search restores the full list.
            SearchCommand = new MvvmHelpers.Commands.Command<string>(
                (s) => 
                {
                    var result = Search(s, ReferenceResults, new string[] {"FullName"});
                    LoadData(result);
                }
            );
            return Task.CompletedTask;
        }

    }
}
