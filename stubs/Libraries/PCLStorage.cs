// Stand-in for the PCLStorage library: folders and files of the local file system, over System.IO.
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;

namespace PCLStorage
{
    public enum ExistenceCheckResult { NotFound, FileExists }

    public enum CreationCollisionOption { ReplaceExisting }

    public enum NameCollisionOption { ReplaceExisting }

    public enum FileAccess { Read, ReadAndWrite }

    public interface IFileSystem
    {
        IFolder LocalStorage { get; }
        Task<IFolder> GetFolderFromPathAsync(string path);
    }

    public interface IFolder
    {
        string Path { get; }
        Task<ExistenceCheckResult> CheckExistsAsync(string name);
        Task<IFile> GetFileAsync(string name);
        Task<IFile> CreateFileAsync(string name, CreationCollisionOption option);
    }

    public interface IFile
    {
        string Path { get; }
        Task<Stream> OpenAsync(FileAccess access, CancellationToken ct = default);
        Task DeleteAsync();
        Task RenameAsync(string newName, NameCollisionOption option);
    }

    public static class FileSystem
    {
        public static IFileSystem Current { get; } = new DiskFileSystem();
    }

    class DiskFileSystem : IFileSystem
    {
        // The personal folder is read when asked for, so a changed HOME is honoured. On .NET for
        // Unix it is $HOME/Documents, reported as "" while missing: the Create option makes it.
        public IFolder LocalStorage => new DiskFolder(
            Environment.GetFolderPath(Environment.SpecialFolder.Personal, Environment.SpecialFolderOption.Create));

        public Task<IFolder> GetFolderFromPathAsync(string path)
        {
            if (path == null) throw new ArgumentNullException(nameof(path));
            // PCLStorage answers null for a folder that does not exist.
            IFolder folder = Directory.Exists(path) ? new DiskFolder(path) : null;
            return Task.FromResult(folder);
        }
    }

    class DiskFolder : IFolder
    {
        public DiskFolder(string path)
        {
            Path = System.IO.Path.GetFullPath(path);
        }

        public string Path { get; }

        string Child(string name) => System.IO.Path.Combine(Path, name);

        public Task<ExistenceCheckResult> CheckExistsAsync(string name)
        {
            string path = Child(name);
            // A folder with that name reports NotFound here, whereas PCLStorage's
            // ExistenceCheckResult has FolderExists for it.
            if (File.Exists(path)) return Task.FromResult(ExistenceCheckResult.FileExists);
            return Task.FromResult(ExistenceCheckResult.NotFound);
        }

        public Task<IFile> GetFileAsync(string name)
        {
            string path = Child(name);
            if (!File.Exists(path)) throw new FileNotFoundException("File not found: " + path, path);
            return Task.FromResult<IFile>(new DiskFile(path));
        }

        public Task<IFile> CreateFileAsync(string name, CreationCollisionOption option)
        {
            string path = Child(name);
            Directory.CreateDirectory(Path);
            using (new FileStream(path, FileMode.Create, System.IO.FileAccess.Write)) { }
            return Task.FromResult<IFile>(new DiskFile(path));
        }
    }

    class DiskFile : IFile
    {
        public DiskFile(string path)
        {
            Path = path;
        }

        public string Path { get; private set; }

        public Task<Stream> OpenAsync(FileAccess access, CancellationToken ct = default)
        {
            ct.ThrowIfCancellationRequested();
            Stream stream = access == FileAccess.Read
                ? new FileStream(Path, FileMode.Open, System.IO.FileAccess.Read, FileShare.Read)
                : new FileStream(Path, FileMode.Open, System.IO.FileAccess.ReadWrite, FileShare.None);
            return Task.FromResult(stream);
        }

        public Task DeleteAsync()
        {
            if (!File.Exists(Path)) throw new FileNotFoundException("File not found: " + Path, Path);
            File.Delete(Path);
            return Task.CompletedTask;
        }

        public Task RenameAsync(string newName, NameCollisionOption option)
        {
            string path = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(Path), newName);
            if (File.Exists(path)) File.Delete(path);
            File.Move(Path, path);
            Path = path;
            return Task.CompletedTask;
        }
    }
}
