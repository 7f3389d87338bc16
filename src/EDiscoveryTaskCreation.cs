/*
 * Supplies the property names used when building e-discovery task creation payloads, plus two
 * review set share capability bits.
 */
using System;

namespace DalteTo
{
    /// <summary>
    /// Constants used for task creation
    /// </summary>
    public class EDiscoveryTaskCreation
    {
        public const String FEDERATED_DS_ID = "federatedDSId";
        public const String HANDLER_ID = "handlerId";
        public const String HANDLER_NAME = "handlerName";
        public const String REVIEWSET_ID = "reviewSetId";
        public const String CLIENTID_PROPERTY = "clientId";
        public const String PROGRESS_PROPERTY = "progress";
        public const String CUSTODIAN_EMAIL_PROPERTY = "email";
        public const String CUSTODIAN_PASSWORD = "password";
        public const String TASK_USER_ID_PROPERTY = "taskUserId";
        public const String TASK_TYPE_PROPERTY = "type";
        public const String ENTITY_PROPERTY = "entities";
        public const String TASK_HANDLER_ID_PROPERTY = "taskHandlerId";
        public const String TASK_HANDLER_NAME_PROPERTY = "taskHandlerName";
        public const String TASK_REVIEWER_PROPERTY = "Reviewers";
        /// <summary>
        /// Bit 30 alone, 1073741824; it shares no bit with the restore value, so both can be set in
        /// one mask with bitwise OR.
        /// </summary>
        public const long REVIEWSET_SHARE_VIEW_CAPABILITY = 0x40000000L;
        /// <summary>
        /// Bit 35, 34359738368, lies above the 32-bit range, so the shift is done on 1L and the
        /// field is long.
        /// </summary>
        public const long REVIEWSET_SHARE_RESTORE_CAPABILITY = (1L << 35);
        public const String TASK_APPROVER_PROPERTY = "Approvers";
        public const String TASK_WORKFLOW_ID_PROPERTY = "WorkFlowId";
        public const String TASK_PERMISSION_PROPERTY = "permission";
    }
}
