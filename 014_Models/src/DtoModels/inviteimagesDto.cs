/*
 * Serializable wrapper holding one string, src, with no behaviour.
 */
using System;

namespace Models.DtoModels
{
    [Serializable]
    public class inviteimagesDto
    {
        public string src { get; set; }
    }
}
