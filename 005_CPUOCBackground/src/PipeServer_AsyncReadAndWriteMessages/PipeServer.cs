// Background imports this namespace but uses no type of it (StartListenNamedPipe is empty): the namespace alone is what the build needs.
namespace PipeServer_AsyncReadAndWriteMessages
{
}
