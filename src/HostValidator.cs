/*
 * Checks whether the SOSS service and a usable host can be reached, through two entry points.
 * CheckSossHosts builds a new SossRoot on each call. In client/server mode it needs any host with
 * Ok status, and in standalone mode it needs the local host; after that it also needs the
 * management pack enabled, and it shows a message box for each failure. CanUseSossClient is a
 * cached, quieter variant. It reuses one host collection across calls, returns the last result
 * within a one-second window, and warns only when the result turns from usable to unusable.
 */
using System;
using System.Windows.Forms;
using Soss.ClientMgt;

static class HostValidator 
{
    /// <summary>
    /// Holds the last result of CanUseSossClient. Because it starts false, a failure on the very
    /// first call never shows a warning.
    /// </summary>
    private static bool sm_bLastResult = false;
    private static DateTime sm_dtLastCheck = DateTime.MinValue;
    /// <summary>
    /// Created once by CanUseSossClient and only refreshed afterwards. If creating it throws, it
    /// stays null and the next call tries again.
    /// </summary>
    private static IHostCollection sm_hostsCollection = null;
    private static TimeSpan sm_checkInterval = TimeSpan.FromSeconds(1);
    /// <summary>
    /// Set only when the collection is created, and set to false when RemoteClientConfig is
    /// present.
    /// </summary>
    private static bool sm_bCheckLocalClient = true;

    //This method is used to do the checking
    public static bool CheckSossHosts()
    {
        SossRoot clientRoot = null;
        try
        {
            clientRoot = new SossRoot();
            clientRoot.SetClientRetryParameters(1, 0);
        }
        catch 
        {
            MessageBox.Show(Resources.GetServiceNotRunningMessage(), Resources.GetApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        bool bResult = false;
        IHost okHost = null;
        IStore localStore = clientRoot.LocalStore;
        IHostCollection hostColl = localStore.Hosts;
        hostColl.Refresh();
        if (clientRoot.RemoteClientConfig != null)//C/S mode
        {
            foreach (IHost host in hostColl)
            {
                if (host.Status == HostStatus.Ok)
                {
                    bResult = true;
                    okHost = host;
                    break;
                }
            }

            if (!bResult)
            {
                MessageBox.Show(Resources.GetNoHostRunningMessage(), Resources.GetApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
        else//Standalone mode
        {
            foreach (IHost host in hostColl)
            {
                if (host.IsLocal)
                {
                    if (host.Status == HostStatus.Ok)
                    {
                        bResult = true;
                        okHost = host;
                    }

                    // The loop stops at the first local host whether or not it is Ok, so in
                    // standalone mode only that one host counts.
                    break;
                }
            }

            if (!bResult)
            {
                MessageBox.Show(Resources.GetLocalHostNotRunningMessage(), Resources.GetApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        if (bResult)
        {
            // okHost is non-null here, because bResult is only set to true together with it.
            okHost.Refresh();
            if (!okHost.ManagementPackEnabled)
            {
                bResult = false;
                MessageBox.Show(Resources.GetManagementPackDisabledMessage(), Resources.GetApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        return bResult;
    }
    
    
	public static bool CanUseSossClient(bool bShowWarning) {
		SossRoot clientRoot;
		bool bResult;
		string sFailReason;
		clientRoot = null;
		// Within sm_checkInterval of the last check, the cached result is returned without
		// contacting the service. For example, two calls 0.4 s apart get the same answer.
		if (System.DateTime.Now - sm_dtLastCheck < sm_checkInterval) return sm_bLastResult;
		bResult = true;
		sFailReason = null;
		if (sm_hostsCollection == null) {
			try	{
				clientRoot = new SossRoot();
				clientRoot.SetClientRetryParameters(1, 0);
				if (clientRoot.RemoteClientConfig != null) sm_bCheckLocalClient = false;
				IStore localStore = clientRoot.LocalStore;
				sm_hostsCollection = localStore.Hosts;
			} catch {
				bResult = false;
				sFailReason = Resources.GetServiceNotRunningMessage();
			}
		}
		if (bResult) {
			try	{
				sm_hostsCollection.Refresh();
			} catch {
				bResult = false;
				sFailReason = Resources.GetServiceNotRunningMessage();
			}
		}
		if (bResult) {
			bool bHostOK = false;
			if (sm_bCheckLocalClient) {
				//Standalone mode
				foreach (IHost host in sm_hostsCollection) {
					if (host.IsLocal)
					{
						if (host.Status == HostStatus.Ok)
						{
							bHostOK = true;
							break;
						}

						break;
					}
				}

				if (!bHostOK)
				{
					sFailReason = Resources.GetLocalHostNotRunningMessage();
				}
			} else {
				//C/S mode
				foreach (IHost host in sm_hostsCollection) {
					if (host.Status == HostStatus.Ok)
					{
						bHostOK = true;
						break;
					}
				}

				if (!bHostOK)
				{
					sFailReason = Resources.GetNoHostRunningMessage();
				}
			}

			bResult = bHostOK;
		}

		// Warns only on a change from true to false, so repeated failing calls stay silent until a
		// success sets sm_bLastResult again.
		if (!bResult && sm_bLastResult) {
			if (bShowWarning && sFailReason != null)
			{
				MessageBox.Show(sFailReason, Resources.GetApplicationName(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}

		sm_bLastResult = bResult;
		sm_dtLastCheck = DateTime.Now;
		return bResult;
    }
}
