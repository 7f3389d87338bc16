/*
 * Holds a key prefix for entities and the OR and AND words for joining filters.
 */
using System;

namespace DalteTo
{
    public class SensitiveEntity
    {
        public const String ENTITY_PREFIX = "entity_";
        public const String FILTER_OR = "OR";
        public const String FILTER_AND = "AND";
    }
}
