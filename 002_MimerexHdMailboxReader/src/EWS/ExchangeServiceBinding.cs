/*
 * Lets callers subscribe to and unsubscribe from completion events on a SOAP client class that
 * derives from SoapHttpClientProtocol, one event per service operation, from inbox rules and
 * mailbox searches to instant-messaging contact lists. Every event keeps its handlers in its own
 * private delegate field, and no two events share a field. Each add and remove accessor builds a
 * new handler list with Delegate.Combine or Delegate.Remove. It then publishes that list with
 * Interlocked.CompareExchange in a retry loop, so subscriptions made at the same time on different
 * threads never overwrite each other and no lock is taken. Subscribe and unsubscribe calls need no
 * particular order.
 */
namespace Mimerex.Hd.MailboxReader.EWS {
    
    
    public partial class ExchangeServiceBinding : System.Web.Services.Protocols.SoapHttpClientProtocol {
        
        /// <remarks/>
        public event GetInboxRulesCompletedEventHandler GetInboxRulesCompleted {
            // Adds value to the handlers in getInboxRulesCompleted without a lock. Each pass
            // builds a new list from a snapshot and tries to install it, and the loop repeats only
            // while another thread changed the field in between. Delegates are immutable, so a
            // failed attempt leaves nothing to undo: the unused combined delegate is simply
            // dropped.
            add {
                // Starting snapshot; later passes take their snapshot from the value
                // CompareExchange returns rather than reading the field again.
                GetInboxRulesCompletedEventHandler current = this.getInboxRulesCompleted;
                GetInboxRulesCompletedEventHandler previous;
                do {
                    // previous is the exact list this pass expects to still find in the field; the
                    // swap below compares against this reference.
                    previous = current;
                    // Combine appends value after the existing handlers, so the invocation list
                    // keeps subscription order: previous null with h1 gives h1, then previous h1
                    // with h2 gives h1+h2. Combine returns the base Delegate type, hence the cast.
                    GetInboxRulesCompletedEventHandler combined = ((GetInboxRulesCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    // CompareExchange writes combined only if the field still holds previous, and
                    // returns what the field held at that moment; that value becomes current for
                    // the loop test.
                    current = System.Threading.Interlocked.CompareExchange(ref this.getInboxRulesCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Takes value out of getInboxRulesCompleted with the same compare-and-swap retry as
            // add, so an add and a remove running at once cannot lose either change.
            remove {
                GetInboxRulesCompletedEventHandler current = this.getInboxRulesCompleted;
                GetInboxRulesCompletedEventHandler previous;
                do {
                    previous = current;
                    // Delegate.Remove takes out the last occurrence of value's invocation list:
                    // previous h1+h2+h1 with h1 gives h1+h2, and removing the only handler h1
                    // gives null, which leaves the event with no subscribers.
                    GetInboxRulesCompletedEventHandler updated = ((GetInboxRulesCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    // If the field still held previous it now holds updated and the loop ends;
                    // otherwise current carries the other thread's list and the removal is redone
                    // on it.
                    current = System.Threading.Interlocked.CompareExchange(ref this.getInboxRulesCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event UpdateInboxRulesCompletedEventHandler UpdateInboxRulesCompleted {
            // Adds to updateInboxRulesCompleted. Race example: threads A and B both read null, B
            // installs h2 first, A's CompareExchange finds h2 and returns it; since h2 is not A's
            // previous (null), A loops, combines h2 with h1 and installs h2+h1.
            add {
                UpdateInboxRulesCompletedEventHandler current = this.updateInboxRulesCompleted;
                UpdateInboxRulesCompletedEventHandler previous;
                do {
                    previous = current;
                    // Adding null is harmless: Combine(previous, null) returns previous, so the
                    // swap writes back the same reference and the loop ends after one pass.
                    UpdateInboxRulesCompletedEventHandler combined = ((UpdateInboxRulesCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    // CompareExchange compares references, so the loop test uses
                    // object.ReferenceEquals too; delegate equality compares invocation lists and
                    // could report success for a swap that failed against an equal-content list.
                    current = System.Threading.Interlocked.CompareExchange(ref this.updateInboxRulesCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removing a handler that was never added changes nothing: Remove returns previous
            // itself, the swap writes that same reference back and the loop exits.
            remove {
                UpdateInboxRulesCompletedEventHandler current = this.updateInboxRulesCompleted;
                UpdateInboxRulesCompletedEventHandler previous;
                do {
                    previous = current;
                    // Remove(previous, null) also returns previous, so passing null here is a
                    // no-op rather than an error.
                    UpdateInboxRulesCompletedEventHandler updated = ((UpdateInboxRulesCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.updateInboxRulesCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event GetPasswordExpirationDateCompletedEventHandler GetPasswordExpirationDateCompleted {
            // Subscribes to getPasswordExpirationDateCompleted; within this accessor the field is
            // written only through CompareExchange, which is what keeps concurrent adds from
            // clobbering one another.
            add {
                GetPasswordExpirationDateCompletedEventHandler current = this.getPasswordExpirationDateCompleted;
                GetPasswordExpirationDateCompletedEventHandler previous;
                do {
                    previous = current;
                    // Duplicates are kept: adding h1 twice gives h1+h1, so that handler appears
                    // twice in the invocation list.
                    GetPasswordExpirationDateCompletedEventHandler combined = ((GetPasswordExpirationDateCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.getPasswordExpirationDateCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Unsubscribes from getPasswordExpirationDateCompleted; only one copy goes per call,
            // so h1+h1 needs two removals to reach null.
            remove {
                GetPasswordExpirationDateCompletedEventHandler current = this.getPasswordExpirationDateCompleted;
                GetPasswordExpirationDateCompletedEventHandler previous;
                do {
                    previous = current;
                    // A multi-handler value is removed only as a contiguous run: Remove(h1+h2+h3,
                    // h2+h3) gives h1, while Remove(h1+h2+h3, h1+h3) finds no match and returns
                    // the list unchanged.
                    GetPasswordExpirationDateCompletedEventHandler updated = ((GetPasswordExpirationDateCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.getPasswordExpirationDateCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event GetSearchableMailboxesCompletedEventHandler GetSearchableMailboxesCompleted {
            // Adds to getSearchableMailboxesCompleted. The loop never blocks, and each failed pass
            // means some other thread's swap succeeded, so work across threads always advances
            // even when this one retries.
            add {
                GetSearchableMailboxesCompletedEventHandler current = this.getSearchableMailboxesCompleted;
                GetSearchableMailboxesCompletedEventHandler previous;
                do {
                    // Refreshing previous from current on each pass matters: comparing against the
                    // first snapshot forever would make every later swap fail once another thread
                    // had changed the field.
                    previous = current;
                    GetSearchableMailboxesCompletedEventHandler combined = ((GetSearchableMailboxesCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.getSearchableMailboxesCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removal from getSearchableMailboxesCompleted follows the add loop: snapshot,
            // rebuild, conditional swap, retry on interference.
            remove {
                GetSearchableMailboxesCompletedEventHandler current = this.getSearchableMailboxesCompleted;
                GetSearchableMailboxesCompletedEventHandler previous;
                do {
                    previous = current;
                    // The cast is needed because Delegate.Remove returns the base Delegate type; a
                    // null result, after the last handler goes, passes through the cast unchanged.
                    GetSearchableMailboxesCompletedEventHandler updated = ((GetSearchableMailboxesCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.getSearchableMailboxesCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event SearchMailboxesCompletedEventHandler SearchMailboxesCompleted {
            // Adds to searchMailboxesCompleted. A handler added by another thread during this call
            // is not dropped, because the swap installs combined only when it was built from the
            // list actually in the field.
            add {
                SearchMailboxesCompletedEventHandler current = this.searchMailboxesCompleted;
                SearchMailboxesCompletedEventHandler previous;
                do {
                    previous = current;
                    // combined is a new delegate; previous and every earlier list stay intact, so
                    // code already holding an older list still sees a consistent set of handlers.
                    SearchMailboxesCompletedEventHandler combined = ((SearchMailboxesCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.searchMailboxesCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Unsubscribes from searchMailboxesCompleted with the same retry loop.
            remove {
                SearchMailboxesCompletedEventHandler current = this.searchMailboxesCompleted;
                SearchMailboxesCompletedEventHandler previous;
                do {
                    previous = current;
                    SearchMailboxesCompletedEventHandler updated = ((SearchMailboxesCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    // Retry during removal: the field holds h1+h2, this pass computes h2 from it,
                    // another thread meanwhile adds h3; CompareExchange returns h1+h2+h3, the loop
                    // repeats and installs h2+h3.
                    current = System.Threading.Interlocked.CompareExchange(ref this.searchMailboxesCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event GetDiscoverySearchConfigurationCompletedEventHandler GetDiscoverySearchConfigurationCompleted {
            // Adds to getDiscoverySearchConfigurationCompleted; accessors of different events
            // touch different fields, so they never contend with each other.
            add {
                GetDiscoverySearchConfigurationCompletedEventHandler current = this.getDiscoverySearchConfigurationCompleted;
                GetDiscoverySearchConfigurationCompletedEventHandler previous;
                do {
                    previous = current;
                    // On an empty event Combine(null, value) returns value itself, so the first
                    // subscriber's delegate is stored directly.
                    GetDiscoverySearchConfigurationCompletedEventHandler combined = ((GetDiscoverySearchConfigurationCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.getDiscoverySearchConfigurationCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removal does not throw when the event has no handlers: Remove(null, value) returns
            // null and null is swapped for null.
            remove {
                GetDiscoverySearchConfigurationCompletedEventHandler current = this.getDiscoverySearchConfigurationCompleted;
                GetDiscoverySearchConfigurationCompletedEventHandler previous;
                do {
                    previous = current;
                    GetDiscoverySearchConfigurationCompletedEventHandler updated = ((GetDiscoverySearchConfigurationCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    // Taking current from the CompareExchange result avoids a separate read of the
                    // field that could race with yet another writer.
                    current = System.Threading.Interlocked.CompareExchange(ref this.getDiscoverySearchConfigurationCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event GetHoldOnMailboxesCompletedEventHandler GetHoldOnMailboxesCompleted {
            // Adds to getHoldOnMailboxesCompleted. The do-while form runs the body at least once;
            // with no contention it finishes in a single pass.
            add {
                GetHoldOnMailboxesCompletedEventHandler current = this.getHoldOnMailboxesCompleted;
                GetHoldOnMailboxesCompletedEventHandler previous;
                do {
                    previous = current;
                    GetHoldOnMailboxesCompletedEventHandler combined = ((GetHoldOnMailboxesCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    // The returned value equals previous exactly when the swap happened, which is
                    // the condition the loop test checks.
                    current = System.Threading.Interlocked.CompareExchange(ref this.getHoldOnMailboxesCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removes from getHoldOnMailboxesCompleted with the same rules for duplicates, unknown
            // handlers and null as the other removals.
            remove {
                GetHoldOnMailboxesCompletedEventHandler current = this.getHoldOnMailboxesCompleted;
                GetHoldOnMailboxesCompletedEventHandler previous;
                do {
                    previous = current;
                    // previous h1+h2 with value h1 gives h2; a following removal of h2 gives null.
                    GetHoldOnMailboxesCompletedEventHandler updated = ((GetHoldOnMailboxesCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.getHoldOnMailboxesCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event SetHoldOnMailboxesCompletedEventHandler SetHoldOnMailboxesCompleted {
            // Adds to setHoldOnMailboxesCompleted, a field separate from
            // getHoldOnMailboxesCompleted, so subscribing to one of the two hold events never
            // affects the other.
            add {
                SetHoldOnMailboxesCompletedEventHandler current = this.setHoldOnMailboxesCompleted;
                SetHoldOnMailboxesCompletedEventHandler previous;
                do {
                    previous = current;
                    // Combining two multicast lists concatenates them: previous h1+h2 with value
                    // h3+h4 gives h1+h2+h3+h4.
                    SetHoldOnMailboxesCompletedEventHandler combined = ((SetHoldOnMailboxesCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.setHoldOnMailboxesCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removes from setHoldOnMailboxesCompleted.
            remove {
                SetHoldOnMailboxesCompletedEventHandler current = this.setHoldOnMailboxesCompleted;
                SetHoldOnMailboxesCompletedEventHandler previous;
                do {
                    previous = current;
                    // Removing h3+h4 from h1+h2+h3+h4 gives h1+h2, undoing the combination shown
                    // in add.
                    SetHoldOnMailboxesCompletedEventHandler updated = ((SetHoldOnMailboxesCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.setHoldOnMailboxesCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event GetNonIndexableItemStatisticsCompletedEventHandler GetNonIndexableItemStatisticsCompleted {
            // Adds to getNonIndexableItemStatisticsCompleted with the compare-and-swap loop.
            add {
                GetNonIndexableItemStatisticsCompletedEventHandler current = this.getNonIndexableItemStatisticsCompleted;
                // previous is declared outside the do block because the while condition, evaluated
                // after the body, needs it.
                GetNonIndexableItemStatisticsCompletedEventHandler previous;
                do {
                    previous = current;
                    GetNonIndexableItemStatisticsCompletedEventHandler combined = ((GetNonIndexableItemStatisticsCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.getNonIndexableItemStatisticsCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removes from getNonIndexableItemStatisticsCompleted.
            remove {
                GetNonIndexableItemStatisticsCompletedEventHandler current = this.getNonIndexableItemStatisticsCompleted;
                GetNonIndexableItemStatisticsCompletedEventHandler previous;
                do {
                    previous = current;
                    // updated is computed only from previous, never from a fresh read of the
                    // field, so the list installed always matches the one the swap checked.
                    GetNonIndexableItemStatisticsCompletedEventHandler updated = ((GetNonIndexableItemStatisticsCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.getNonIndexableItemStatisticsCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event GetNonIndexableItemDetailsCompletedEventHandler GetNonIndexableItemDetailsCompleted {
            // Adds to getNonIndexableItemDetailsCompleted. Two threads adding the same h1 at once
            // both succeed in turn and leave h1+h1, since nothing checks for an existing
            // subscription.
            add {
                GetNonIndexableItemDetailsCompletedEventHandler current = this.getNonIndexableItemDetailsCompleted;
                GetNonIndexableItemDetailsCompletedEventHandler previous;
                do {
                    previous = current;
                    GetNonIndexableItemDetailsCompletedEventHandler combined = ((GetNonIndexableItemDetailsCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    // Under contention this swap may fail several times; each failure hands back
                    // the newer list, and combined is rebuilt from it.
                    current = System.Threading.Interlocked.CompareExchange(ref this.getNonIndexableItemDetailsCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removes from getNonIndexableItemDetailsCompleted.
            remove {
                GetNonIndexableItemDetailsCompletedEventHandler current = this.getNonIndexableItemDetailsCompleted;
                GetNonIndexableItemDetailsCompletedEventHandler previous;
                do {
                    previous = current;
                    // With h1+h1 stored, one removal leaves h1, not null.
                    GetNonIndexableItemDetailsCompletedEventHandler updated = ((GetNonIndexableItemDetailsCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.getNonIndexableItemDetailsCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event MarkAllItemsAsReadCompletedEventHandler MarkAllItemsAsReadCompleted {
            // Adds to markAllItemsAsReadCompleted with the lock-free loop.
            add {
                MarkAllItemsAsReadCompletedEventHandler current = this.markAllItemsAsReadCompleted;
                MarkAllItemsAsReadCompletedEventHandler previous;
                do {
                    previous = current;
                    // With no handlers yet, the result is value itself; with handlers, a new list
                    // ending in value.
                    MarkAllItemsAsReadCompletedEventHandler combined = ((MarkAllItemsAsReadCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.markAllItemsAsReadCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removes from markAllItemsAsReadCompleted.
            remove {
                MarkAllItemsAsReadCompletedEventHandler current = this.markAllItemsAsReadCompleted;
                MarkAllItemsAsReadCompletedEventHandler previous;
                do {
                    previous = current;
                    MarkAllItemsAsReadCompletedEventHandler updated = ((MarkAllItemsAsReadCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    // The swap succeeds only against the snapshot this pass used; any other value
                    // means retry.
                    current = System.Threading.Interlocked.CompareExchange(ref this.markAllItemsAsReadCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event MarkAsJunkCompletedEventHandler MarkAsJunkCompleted {
            // Adds to markAsJunkCompleted with the same compare-and-swap loop.
            add {
                MarkAsJunkCompletedEventHandler current = this.markAsJunkCompleted;
                MarkAsJunkCompletedEventHandler previous;
                do {
                    previous = current;
                    // Combine(null, null) is null, so adding null to an empty event leaves it
                    // empty.
                    MarkAsJunkCompletedEventHandler combined = ((MarkAsJunkCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.markAsJunkCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removes from markAsJunkCompleted.
            remove {
                MarkAsJunkCompletedEventHandler current = this.markAsJunkCompleted;
                MarkAsJunkCompletedEventHandler previous;
                do {
                    previous = current;
                    // Removing a handler absent from the list returns the list unchanged, and the
                    // loop ends after one pass.
                    MarkAsJunkCompletedEventHandler updated = ((MarkAsJunkCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.markAsJunkCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event GetAppManifestsCompletedEventHandler GetAppManifestsCompleted {
            // Adds to getAppManifestsCompleted.
            add {
                GetAppManifestsCompletedEventHandler current = this.getAppManifestsCompleted;
                GetAppManifestsCompletedEventHandler previous;
                do {
                    previous = current;
                    GetAppManifestsCompletedEventHandler combined = ((GetAppManifestsCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    // Writes the new list only if no other thread replaced the field since the
                    // snapshot.
                    current = System.Threading.Interlocked.CompareExchange(ref this.getAppManifestsCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removes from getAppManifestsCompleted.
            remove {
                GetAppManifestsCompletedEventHandler current = this.getAppManifestsCompleted;
                GetAppManifestsCompletedEventHandler previous;
                do {
                    previous = current;
                    // Only the last matching occurrence goes: h1+h2+h1 minus h1 gives h1+h2.
                    GetAppManifestsCompletedEventHandler updated = ((GetAppManifestsCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.getAppManifestsCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event AddNewImContactToGroupCompletedEventHandler AddNewImContactToGroupCompleted {
            // Adds to addNewImContactToGroupCompleted with the lock-free loop.
            add {
                AddNewImContactToGroupCompletedEventHandler current = this.addNewImContactToGroupCompleted;
                AddNewImContactToGroupCompletedEventHandler previous;
                do {
                    previous = current;
                    AddNewImContactToGroupCompletedEventHandler combined = ((AddNewImContactToGroupCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    // A failed swap returns the newer list in current, and the next pass combines
                    // with that.
                    current = System.Threading.Interlocked.CompareExchange(ref this.addNewImContactToGroupCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removes from addNewImContactToGroupCompleted.
            remove {
                AddNewImContactToGroupCompletedEventHandler current = this.addNewImContactToGroupCompleted;
                AddNewImContactToGroupCompletedEventHandler previous;
                do {
                    previous = current;
                    // Removing the sole handler yields null, leaving the field as it was before
                    // any subscription.
                    AddNewImContactToGroupCompletedEventHandler updated = ((AddNewImContactToGroupCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.addNewImContactToGroupCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event AddNewTelUriContactToGroupCompletedEventHandler AddNewTelUriContactToGroupCompleted {
            // Adds to addNewTelUriContactToGroupCompleted.
            add {
                AddNewTelUriContactToGroupCompletedEventHandler current = this.addNewTelUriContactToGroupCompleted;
                AddNewTelUriContactToGroupCompletedEventHandler previous;
                do {
                    previous = current;
                    // The new handler goes after all existing ones, so the invocation order
                    // follows the order of successful swaps.
                    AddNewTelUriContactToGroupCompletedEventHandler combined = ((AddNewTelUriContactToGroupCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.addNewTelUriContactToGroupCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removes from addNewTelUriContactToGroupCompleted.
            remove {
                AddNewTelUriContactToGroupCompletedEventHandler current = this.addNewTelUriContactToGroupCompleted;
                AddNewTelUriContactToGroupCompletedEventHandler previous;
                do {
                    previous = current;
                    AddNewTelUriContactToGroupCompletedEventHandler updated = ((AddNewTelUriContactToGroupCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.addNewTelUriContactToGroupCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event AddImContactToGroupCompletedEventHandler AddImContactToGroupCompleted {
            // Adds to addImContactToGroupCompleted; this field is distinct from
            // addNewImContactToGroupCompleted, so the two events keep separate handler lists.
            add {
                AddImContactToGroupCompletedEventHandler current = this.addImContactToGroupCompleted;
                AddImContactToGroupCompletedEventHandler previous;
                do {
                    previous = current;
                    AddImContactToGroupCompletedEventHandler combined = ((AddImContactToGroupCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    // Same conditional swap as every other add: install only over the unchanged
                    // snapshot.
                    current = System.Threading.Interlocked.CompareExchange(ref this.addImContactToGroupCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removes from addImContactToGroupCompleted.
            remove {
                AddImContactToGroupCompletedEventHandler current = this.addImContactToGroupCompleted;
                AddImContactToGroupCompletedEventHandler previous;
                do {
                    previous = current;
                    AddImContactToGroupCompletedEventHandler updated = ((AddImContactToGroupCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.addImContactToGroupCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event RemoveImContactFromGroupCompletedEventHandler RemoveImContactFromGroupCompleted {
            // Adds to removeImContactFromGroupCompleted.
            add {
                RemoveImContactFromGroupCompletedEventHandler current = this.removeImContactFromGroupCompleted;
                RemoveImContactFromGroupCompletedEventHandler previous;
                do {
                    previous = current;
                    RemoveImContactFromGroupCompletedEventHandler combined = ((RemoveImContactFromGroupCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.removeImContactFromGroupCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removes from removeImContactFromGroupCompleted; a handler never added leaves the
            // list as it was.
            remove {
                RemoveImContactFromGroupCompletedEventHandler current = this.removeImContactFromGroupCompleted;
                RemoveImContactFromGroupCompletedEventHandler previous;
                do {
                    previous = current;
                    RemoveImContactFromGroupCompletedEventHandler updated = ((RemoveImContactFromGroupCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.removeImContactFromGroupCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event AddImGroupCompletedEventHandler AddImGroupCompleted {
            // Adds to addImGroupCompleted with the lock-free loop.
            add {
                AddImGroupCompletedEventHandler current = this.addImGroupCompleted;
                AddImGroupCompletedEventHandler previous;
                do {
                    previous = current;
                    AddImGroupCompletedEventHandler combined = ((AddImGroupCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.addImGroupCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removes from addImGroupCompleted.
            remove {
                AddImGroupCompletedEventHandler current = this.addImGroupCompleted;
                AddImGroupCompletedEventHandler previous;
                do {
                    previous = current;
                    // Subtracting a multi-handler value needs it as a contiguous run at the
                    // end-most matching position, as in the other removals.
                    AddImGroupCompletedEventHandler updated = ((AddImGroupCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.addImGroupCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event AddDistributionGroupToImListCompletedEventHandler AddDistributionGroupToImListCompleted {
            // Adds to addDistributionGroupToImListCompleted.
            add {
                AddDistributionGroupToImListCompletedEventHandler current = this.addDistributionGroupToImListCompleted;
                AddDistributionGroupToImListCompletedEventHandler previous;
                do {
                    previous = current;
                    AddDistributionGroupToImListCompletedEventHandler combined = ((AddDistributionGroupToImListCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.addDistributionGroupToImListCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removes from addDistributionGroupToImListCompleted.
            remove {
                AddDistributionGroupToImListCompletedEventHandler current = this.addDistributionGroupToImListCompleted;
                AddDistributionGroupToImListCompletedEventHandler previous;
                do {
                    previous = current;
                    AddDistributionGroupToImListCompletedEventHandler updated = ((AddDistributionGroupToImListCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.addDistributionGroupToImListCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event GetImItemListCompletedEventHandler GetImItemListCompleted {
            // Adds to getImItemListCompleted; its field is separate from getImItemsCompleted
            // below.
            add {
                GetImItemListCompletedEventHandler current = this.getImItemListCompleted;
                GetImItemListCompletedEventHandler previous;
                do {
                    previous = current;
                    GetImItemListCompletedEventHandler combined = ((GetImItemListCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.getImItemListCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removes from getImItemListCompleted.
            remove {
                GetImItemListCompletedEventHandler current = this.getImItemListCompleted;
                GetImItemListCompletedEventHandler previous;
                do {
                    previous = current;
                    GetImItemListCompletedEventHandler updated = ((GetImItemListCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.getImItemListCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event GetImItemsCompletedEventHandler GetImItemsCompleted {
            // Adds to getImItemsCompleted.
            add {
                GetImItemsCompletedEventHandler current = this.getImItemsCompleted;
                GetImItemsCompletedEventHandler previous;
                do {
                    previous = current;
                    GetImItemsCompletedEventHandler combined = ((GetImItemsCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.getImItemsCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removes from getImItemsCompleted.
            remove {
                GetImItemsCompletedEventHandler current = this.getImItemsCompleted;
                GetImItemsCompletedEventHandler previous;
                do {
                    previous = current;
                    GetImItemsCompletedEventHandler updated = ((GetImItemsCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.getImItemsCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event RemoveContactFromImListCompletedEventHandler RemoveContactFromImListCompleted {
            // Adds to removeContactFromImListCompleted.
            add {
                RemoveContactFromImListCompletedEventHandler current = this.removeContactFromImListCompleted;
                RemoveContactFromImListCompletedEventHandler previous;
                do {
                    previous = current;
                    RemoveContactFromImListCompletedEventHandler combined = ((RemoveContactFromImListCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.removeContactFromImListCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removes from removeContactFromImListCompleted.
            remove {
                RemoveContactFromImListCompletedEventHandler current = this.removeContactFromImListCompleted;
                RemoveContactFromImListCompletedEventHandler previous;
                do {
                    previous = current;
                    RemoveContactFromImListCompletedEventHandler updated = ((RemoveContactFromImListCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.removeContactFromImListCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event RemoveDistributionGroupFromImListCompletedEventHandler RemoveDistributionGroupFromImListCompleted {
            // Adds to removeDistributionGroupFromImListCompleted.
            add {
                RemoveDistributionGroupFromImListCompletedEventHandler current = this.removeDistributionGroupFromImListCompleted;
                RemoveDistributionGroupFromImListCompletedEventHandler previous;
                do {
                    previous = current;
                    RemoveDistributionGroupFromImListCompletedEventHandler combined = ((RemoveDistributionGroupFromImListCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.removeDistributionGroupFromImListCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removes from removeDistributionGroupFromImListCompleted.
            remove {
                RemoveDistributionGroupFromImListCompletedEventHandler current = this.removeDistributionGroupFromImListCompleted;
                RemoveDistributionGroupFromImListCompletedEventHandler previous;
                do {
                    previous = current;
                    RemoveDistributionGroupFromImListCompletedEventHandler updated = ((RemoveDistributionGroupFromImListCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.removeDistributionGroupFromImListCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event RemoveImGroupCompletedEventHandler RemoveImGroupCompleted {
            // Adds to removeImGroupCompleted.
            add {
                RemoveImGroupCompletedEventHandler current = this.removeImGroupCompleted;
                RemoveImGroupCompletedEventHandler previous;
                do {
                    previous = current;
                    RemoveImGroupCompletedEventHandler combined = ((RemoveImGroupCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.removeImGroupCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removes from removeImGroupCompleted.
            remove {
                RemoveImGroupCompletedEventHandler current = this.removeImGroupCompleted;
                RemoveImGroupCompletedEventHandler previous;
                do {
                    previous = current;
                    RemoveImGroupCompletedEventHandler updated = ((RemoveImGroupCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.removeImGroupCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event SetImGroupCompletedEventHandler SetImGroupCompleted {
            // Adds to setImGroupCompleted.
            add {
                SetImGroupCompletedEventHandler current = this.setImGroupCompleted;
                SetImGroupCompletedEventHandler previous;
                do {
                    previous = current;
                    SetImGroupCompletedEventHandler combined = ((SetImGroupCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.setImGroupCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removes from setImGroupCompleted.
            remove {
                SetImGroupCompletedEventHandler current = this.setImGroupCompleted;
                SetImGroupCompletedEventHandler previous;
                do {
                    previous = current;
                    SetImGroupCompletedEventHandler updated = ((SetImGroupCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    current = System.Threading.Interlocked.CompareExchange(ref this.setImGroupCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
        
        /// <remarks/>
        public event SetImListMigrationCompletedCompletedEventHandler SetImListMigrationCompletedCompleted {
            // Adds to setImListMigrationCompletedCompleted; the doubled word in the name is kept
            // as declared.
            add {
                SetImListMigrationCompletedCompletedEventHandler current = this.setImListMigrationCompletedCompleted;
                SetImListMigrationCompletedCompletedEventHandler previous;
                do {
                    previous = current;
                    SetImListMigrationCompletedCompletedEventHandler combined = ((SetImListMigrationCompletedCompletedEventHandler)(System.Delegate.Combine(previous, value)));
                    // As everywhere in this class, success is recognised only by reference
                    // identity between the returned value and previous.
                    current = System.Threading.Interlocked.CompareExchange(ref this.setImListMigrationCompletedCompleted, combined, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
            // Removes from setImListMigrationCompletedCompleted; like every removal here, it
            // tolerates null, unknown handlers and an empty event without throwing.
            remove {
                SetImListMigrationCompletedCompletedEventHandler current = this.setImListMigrationCompletedCompleted;
                SetImListMigrationCompletedCompletedEventHandler previous;
                do {
                    previous = current;
                    SetImListMigrationCompletedCompletedEventHandler updated = ((SetImListMigrationCompletedCompletedEventHandler)(System.Delegate.Remove(previous, value)));
                    // A concurrent add during this removal makes the swap fail once; the retry
                    // removes value from the newer list, so the other thread's handler survives.
                    current = System.Threading.Interlocked.CompareExchange(ref this.setImListMigrationCompletedCompleted, updated, previous);
                }
                while ((object.ReferenceEquals(current, previous) == false));
            }
        }
    }
}
