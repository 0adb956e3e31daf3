/*
 * Looks up readable labels for server task methods and server options by key, using two
 * dictionaries that are filled from the server on first use. Each public lookup first calls its
 * populate helper. Under a shared lock, the helper fetches one property from the server's task
 * manager or option manager and copies its entries keyed by Key. After that, later calls skip the
 * server. Keys that are not found give an empty string, or null from GetVIServerOptionDefinition.
 */
using System;
using System.Collections.Generic;
using EvteTo.Vim;

namespace EvteTo.VimAutomation.ViCore.Impl.V1.Service
{
    public class StaticDataServiceImpl : EvteTo.VimAutomation.ViCore.Interop.V1.Service.StaticDataService
    {
        private readonly VimClient _client;
        /// <summary>
        /// One lock guards both caches, so filling one cache blocks a concurrent fill of the other.
        /// </summary>
        private readonly object _stateLock = new object();

        /// <summary>
        /// Null means not fetched yet or the last fetch failed. Non-null means the fetch finished,
        /// even if it returned no entries.
        /// </summary>
        private Dictionary<string, ElementDescription> _taskDescriptionList;

        private Dictionary<string, OptionDef> _optionDefinitionList;

        #region con"tors

        public StaticDataServiceImpl(VimClient client)
        {
            _client = client;
        }

        #endregion

        #region IStaticDataService Members

        /// <summary>
        /// A missing id gives "" rather than an error, but a null id makes TryGetValue throw
        /// ArgumentNullException.
        /// </summary>
        public string GetTaskDescription(string taskDescriptionId)
        {
            PopulateTaskDescriptionDictionary();

            ElementDescription taskDescription;
            _taskDescriptionList.TryGetValue(taskDescriptionId, out taskDescription);

            return (taskDescription != null)
                       ? taskDescription.Label
                       : "";
        }

        public string GetVIServerOptionDescription(string optionKey)
        {
            PopulateOptionDefinitionDictionary();

            OptionDef OptionDef;
            _optionDefinitionList.TryGetValue(optionKey, out OptionDef);

            return (OptionDef != null)
                       ? OptionDef.Label
                       : "";
        }

        /// <summary>
        /// Unlike GetVIServerOptionDescription, this returns null, not "", when the key is unknown.
        /// </summary>
        public OptionDef GetVIServerOptionDefinition(string optionKey)
        {
            PopulateOptionDefinitionDictionary();

            OptionDef OptionDef;
            _optionDefinitionList.TryGetValue(optionKey, out OptionDef);

            return OptionDef;
        }

        #endregion

        #region helpers

        private void PopulateTaskDescriptionDictionary()
        {
            lock (_stateLock)
            {
                // The null check runs inside the lock, so two threads that both see an empty cache
                // fetch from the server only once.
                if (_taskDescriptionList != null)
                {
                    // already populated
                    return;
                }

                // The cache is set before the server call; if the fetch below throws, it is
                // cleared again so a later call fetches again.
                _taskDescriptionList = new Dictionary<string, ElementDescription>();

                // Connect with viClient
                EvteTo.Vim.VimClient viClient = _client.ConnectivityService.ViNetClient;

                // get Task Manager
                TaskManager viTaskManager =
                    new TaskManager(viClient,
                                    viClient.ServiceContent.TaskManager);

                // retrieve all description entries
                try
                {
                    // Only the "description" property is requested; the Description read below is
                    // filled by this call.
                    viTaskManager.UpdateViewData(new[] { "description" });
                }
                catch (Exception e)
                {
                    _taskDescriptionList = null;
                    // The raw error is wrapped by the client's error service, and that result is
                    // what gets thrown.
                    throw _client.ErrorService.ConvertRawServerException("Client20_StaticDataServiceImpl_PopulateTaskDescriptionDictionary_VIError",
                                                                         e);
                }

                // If either part is null, the dictionary stays empty but not null, so every lookup
                // returns "" and the server is not asked again.
                if (viTaskManager.Description != null &&
                    viTaskManager.Description.MethodInfo != null)
                {
                    foreach (var taskDescription in viTaskManager.Description.MethodInfo)
                    {
                        // On duplicate keys the first entry wins; a second entry with the same Key
                        // is skipped instead of making Add throw.
                        if (!_taskDescriptionList.ContainsKey(taskDescription.Key))
                        {
                            _taskDescriptionList.Add(taskDescription.Key, taskDescription);
                        }
                    }
                }
            }
        }

        private void PopulateOptionDefinitionDictionary()
        {
            lock (_stateLock)
            {
                if (_optionDefinitionList != null)
                {
                    // already populated
                    return;
                }

                // Set before the server call, as with the task cache, and reset to null below if
                // the fetch throws so a later call retries.
                _optionDefinitionList = new Dictionary<string, OptionDef>();

                // Connect with viClient
                EvteTo.Vim.VimClient viClient = _client.ConnectivityService.ViNetClient;

                OptionManager viOptionManager =
                    new OptionManager(viClient,
                                      viClient.ServiceContent.Setting);

                // retrieve all description entries
                try
                {
                    // Only "supportedOption" is requested; SupportedOption below holds the option
                    // definitions it returns.
                    viOptionManager.UpdateViewData(new[] { "supportedOption" });
                }
                catch (Exception e)
                {
                    _optionDefinitionList = null;
                    throw _client.ErrorService.ConvertRawServerException("Client20_StaticDataServiceImpl_PopulateOptionDefinitionDictionary_VIError",
                                                                         e);
                }

                // A null SupportedOption leaves an empty, non-null cache, so every later lookup
                // misses without asking the server.
                if (viOptionManager.SupportedOption != null)
                {
                    foreach (var optionDefinition in viOptionManager.SupportedOption)
                    {
                        if (!_optionDefinitionList.ContainsKey(optionDefinition.Key))
                        {
                            _optionDefinitionList.Add(optionDefinition.Key, optionDefinition);
                        }
                    }
                }
            }
        }

        #endregion
    }
}
