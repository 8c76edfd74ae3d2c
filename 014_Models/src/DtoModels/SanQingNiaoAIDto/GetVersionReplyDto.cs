/*
 * Serializable reply holding a flag for whether the SDK is running and a list of version entries;
 * versionList is a public field rather than a property.
 */
using System;
using System.Collections.Generic;

namespace Models.DtoModels.SanQingNiaoAIDto
{
    [Serializable]
    public class GetVersionReplyDto
    {
        /// <summary>
        /// SDK是否正运行
        /// </summary>
        public bool sdkRunning { get; set; }
        /// <summary>
        /// 三青鸟版本
        /// </summary>
        public List<SanQingNiaoVersionDto> versionList;
    }
}
